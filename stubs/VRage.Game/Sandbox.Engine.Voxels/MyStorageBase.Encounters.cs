// Engine stand-in: voxel storages are not read from files here (the source carries no voxel maps).
namespace Sandbox.Engine.Voxels
{
    public partial class MyStorageBase
    {
        public static MyStorageBase LoadFromFile(string path) => null;
    }
}
