// Engine stand-in: an asteroid (a voxel map) and the event raised when its voxels change.
using VRage.Voxels;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public delegate void StorageChanged(MyVoxelBase storage, Vector3I minVoxelChanged, Vector3I maxVoxelChanged, MyStorageDataTypeFlags changedData);

    public partial class MyVoxelMap : MyVoxelBase
    {
        public bool IsGlobalEncounterAsteroid { get; set; }

        public event StorageChanged RangeChanged;
    }
}
