// Engine stand-in: the triangles of a voxel storage; there are none, so a line hits nothing.
using VRage.Game;
using VRage.Game.Models;
using VRageMath;

namespace Sandbox.Engine.Voxels
{
    public partial class MyVoxelGeometry
    {
        public bool Intersect(ref Line line, out MyIntersectionResultLineTriangle result, IntersectionFlags flags)
        {
            result = default;
            return false;
        }
    }
}
