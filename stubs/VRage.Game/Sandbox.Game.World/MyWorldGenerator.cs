// Engine stand-in: adds asteroids to the world from voxel storages.
using Sandbox.Engine.Voxels;
using Sandbox.Game.Entities;
using VRageMath;

namespace Sandbox.Game.World
{
    public static partial class MyWorldGenerator
    {
        public static string GetVoxelPrefabPath(string prefabName) => "VoxelMaps/" + prefabName + ".vx2";

        public static MyVoxelMap AddVoxelMap(string storageName, MyStorageBase storage, MatrixD worldMatrix, long entityId = 0, bool lazyPhysics = false, bool fadeIn = false, bool fadeOut = false)
        {
            var map = new MyVoxelMap { EntityId = entityId, Name = storageName, Storage = storage };
            map.WorldMatrix = worldMatrix;
            MyEntities.Add(map);
            return map;
        }

        public static MyVoxelMap AddVoxelMap(string storageName, MyStorageBase storage, Vector3D positionMinCorner, long entityId = 0) =>
            AddVoxelMap(storageName, storage, MatrixD.CreateWorld(positionMinCorner), entityId);
    }
}
