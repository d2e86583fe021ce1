// Engine stand-in: a voxel storage; its geometry holds no triangles.
namespace Sandbox.Engine.Voxels
{
    public partial class MyStorageBase
    {
        public MyVoxelGeometry GetGeometry() => new MyVoxelGeometry();
    }
}
