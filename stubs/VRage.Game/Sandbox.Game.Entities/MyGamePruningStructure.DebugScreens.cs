// Engine stand-in: the voxel maps a ray passes through; voxels have no shape here, so there are none.
using System.Collections.Generic;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public static partial class MyGamePruningStructure
    {
        public static void GetVoxelMapsOverlappingRay(ref LineD ray, List<MyLineSegmentOverlapResult<MyVoxelBase>> result) { }
    }
}
