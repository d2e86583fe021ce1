// Engine stand-in: the block's integrity and the PCU it costs (a block under construction costs one).
namespace Sandbox.Definitions
{
    public partial class MyCubeBlockDefinition
    {
        public const int PCU_CONSTRUCTION_STAGE_COST = 1;

        public float MaxIntegrity;

        public int PCU;
    }
}
