// Engine stand-in: a voxel storage; its geometry holds no triangles.
namespace Sandbox.Engine.Voxels
{
    public partial class MyStorageBase
    {
        public MyVoxelGeometry GetGeometry() => new MyVoxelGeometry();

        // Voxel storages are not read from files here (the source carries no voxel maps).
        public static MyStorageBase LoadFromFile(string path) => null;
    }
}
