// Engine stand-in: the PCU an identity may still build: the world's total (0: no limit) less the PCU of the blocks it built in the
// world's grids (a block not yet functional costs the construction stage's); no one ignores the limits.
using System.Linq;
using Sandbox.Definitions;
using Sandbox.Game.Entities;

namespace Sandbox.Game.World
{
    public partial class MyBlockLimits
    {
        private readonly MyIdentity m_identity;

        public MyBlockLimits(MyIdentity identity = null) => m_identity = identity;

        public int PCU => m_identity == null ? 0 : MySession.Static.TotalPCU == 0 ? int.MaxValue : MySession.Static.TotalPCU - MyEntities.GetEntities().OfType<MyCubeGrid>()
            .Where(grid => !grid.Closed).SelectMany(grid => grid.CubeBlocks).Where(block => block.BuiltBy == m_identity.IdentityId)
            .Sum(block => block.IsFunctional && block.BlockDefinition != null ? block.BlockDefinition.PCU : MyCubeBlockDefinition.PCU_CONSTRUCTION_STAGE_COST);

        public static bool IsUserIgnoringPcuLimits(long identityId) => false;

        // The PCU an identity may build.
        public static int GetMaxPCU(MyIdentity identity) => identity?.BlockLimits.PCU ?? 0;
    }
}
