// Engine stand-in: the PCU an identity may build.
namespace Sandbox.Game.World
{
    public partial class MyBlockLimits
    {
        public static int GetMaxPCU(MyIdentity identity) => identity?.BlockLimits.PCU ?? 0;
    }
}
