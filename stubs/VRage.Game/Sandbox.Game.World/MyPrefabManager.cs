// Engine stand-in: spawns prefabs: the grids of the prefab's definition (an empty grid without one) at the place asked, their blocks owned by the
// owner handed in (a grid spawned for an NPC identity is NPC-spawned and its claim is tracked), then the callbacks run.
using System;
using System.Collections.Generic;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using VRage.Game;
using VRage.Game.ModAPI;
using VRageMath;

namespace Sandbox.Game.World
{
    public partial class MyPrefabManager
    {
        public static MyPrefabManager Static { get; } = new MyPrefabManager();

        public void SpawnPrefab(List<MyCubeGrid> resultList, string prefabName, Vector3D position, Vector3 forward, Vector3 up, Vector3 initialLinearVelocity = default, Vector3 initialAngularVelocity = default, string beaconName = null, string entityName = null, SpawningOptions spawningOptions = SpawningOptions.None, long ownerId = 0, bool updateSync = false, Stack<Action> callbacks = null)
        {
            MyObjectBuilder_CubeGrid[] builders = MyDefinitionManager.Static.GetPrefabDefinition(prefabName)?.CubeGrids ?? new[] { new MyObjectBuilder_CubeGrid() };
            foreach (MyObjectBuilder_CubeGrid builder in builders)
            {
                var grid = new MyCubeGrid();
                grid.Init(builder);
                grid.DisplayName = builder.DisplayName ?? prefabName;
                grid.WorldMatrix = MatrixD.CreateWorld(position, forward, up);
                foreach (MySlimBlock block in grid.CubeBlocks)
                    if (ownerId != 0 && block.FatBlock != null)
                        block.FatBlock.OwnerId = ownerId;
                grid.IsNpcSpawnedGrid = MySession.Static.Players.IdentityIsNpc(ownerId);
                MyEntities.Add(grid);
                if (grid.IsNpcSpawnedGrid)
                    MySession.Static.NPCGridClaimSystem?.RequestRegisterGrid(grid.EntityId);
                resultList.Add(grid);
            }
            while (callbacks != null && callbacks.Count > 0)
                callbacks.Pop()();
        }
    }
}
