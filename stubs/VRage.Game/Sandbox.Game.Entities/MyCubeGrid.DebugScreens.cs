// Engine stand-in: the grid a line hits first; there is no physics to cast against here, so none is hit.
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid
    {
        public static bool GetLineIntersection(ref LineD line, out MyCubeGrid grid, out Vector3I? position, out double? distanceSquared)
        {
            grid = null;
            position = null;
            distanceSquared = null;
            return false;
        }
    }
}
