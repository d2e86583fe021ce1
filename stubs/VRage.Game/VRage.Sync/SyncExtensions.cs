// Engine stand-in: a synced number limited to a range.
using VRageMath;

namespace VRage.Sync
{
    public static partial class SyncExtensions
    {
        public static void ValidateRange<TSyncDirection>(this Sync<float, TSyncDirection> sync, MyBounds bounds) => sync.ValidateRange(bounds.Min, bounds.Max);
    }
}
