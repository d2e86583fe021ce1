// Engine stand-in: the PCU an identity may still build; no one ignores the limits.
namespace Sandbox.Game.World
{
    public partial class MyBlockLimits
    {
        public int PCU { get; set; }

        public static bool IsUserIgnoringPcuLimits(long identityId) => false;

        // The PCU an identity may build.
        public static int GetMaxPCU(MyIdentity identity) => identity?.BlockLimits.PCU ?? 0;
    }
}
