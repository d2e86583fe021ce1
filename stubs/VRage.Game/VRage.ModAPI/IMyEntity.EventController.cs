// Engine stand-in: an entity's closing event and its inventories.
using System;
using VRage.Game.Components;
using VRage.Game.ModAPI;

namespace VRage.ModAPI
{
    public partial interface IMyEntity
    {
        MyPositionComponentBase PositionComp { get; }

        event Action<IMyEntity> OnClosing;

        bool HasInventory { get; }

        int InventoryCount { get; }

        IMyInventory GetInventory(int index);
    }
}
