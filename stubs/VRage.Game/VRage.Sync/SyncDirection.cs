// Engine stand-in: the direction a synced value travels in (markers only).
namespace VRage.Sync
{
    public static class SyncDirection
    {
        public class BothWays { }

        public class FromServer { }
    }
}
