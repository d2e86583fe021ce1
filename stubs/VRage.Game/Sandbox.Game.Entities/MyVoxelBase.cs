// Engine stand-in: a voxel body, with its storage and placement.
using Sandbox.Engine.Voxels;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyVoxelBase : MyEntity
    {
        public MyVoxelBase RootVoxel => this;

        public MyStorageBase Storage { get; set; } = new MyStorageBase();

        public Vector3 SizeInMetresHalf { get; set; }

        public Vector3D PositionLeftBottomCorner { get; set; }
    }
}
