// Engine stand-in: an entity raises network events of its own, has a closing event, and inventories as the mod interface sees them.
using System;
using Sandbox.Game;
using Sandbox.Game.Entities;
using VRage.Game.ModAPI;
using VRage.ModAPI;
using VRage.Network;

namespace VRage.Game.Entity
{
    public partial class MyEntity : IMyEventOwner
    {
        public event Action<IMyEntity> OnClosing;

        public bool HasInventory => InventoryCount > 0;

        IMyInventory IMyEntity.GetInventory(int index) => this.GetInventory(index);
    }
}
