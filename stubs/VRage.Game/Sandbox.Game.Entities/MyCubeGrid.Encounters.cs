// Engine stand-in: what NPC grid claims and encounters follow on a grid: its NPC mark, owners and events (raised by nothing here).
using System;
using System.Collections.Generic;
using Sandbox.Game.Entities.Cube;
using VRage.Game.ModAPI;
using VRage.Network;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid
    {
        public bool IsNpcSpawnedGrid { get; set; }

        public List<long> SmallOwners { get; } = new List<long>();

        public event Action<IMyCubeGrid, bool> OnIsStaticChanged;

        public event Action<MyCubeGrid> OnBlockOwnershipChanged;

        public event Action<MyCubeGrid, MyCubeGrid> OnGridSplit;

        public event Action<MyCubeGrid, MyCubeGrid> OnGridMerge;

        public event Action<IMySlimBlock, float, MyHitInfo?, long> OnGridBlockDamaged;

        public event Action<MyCubeGrid> OnDynamicNPCGridOrSubgridShooting;

        public void RemoveNPCBlocks()
        {
        }

        [Event, Reliable, Broadcast]
        public void UpdateTimeOnClients(int remainingSeconds)
        {
        }
    }
}
