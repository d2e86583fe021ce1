// Engine stand-in: an inventory of an entity; it tells when its content changes.
using System;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.ObjectBuilders;

namespace VRage.Game.Entity
{
    public abstract class MyInventoryBase : MyEntityComponentBase
    {
        public event Action<MyInventoryBase, MyPhysicalInventoryItem, MyFixedPoint> InventoryContentChanged;

        public abstract bool AddItems(MyFixedPoint amount, MyObjectBuilder_Base objectBuilder);

        protected void RaiseContentChanged(MyPhysicalInventoryItem item, MyFixedPoint amount) => InventoryContentChanged?.Invoke(this, item, amount);
    }

    /// <summary>An item in an inventory: its amount and content, made from them; it is also the mod interface of an item.</summary>
    public struct MyPhysicalInventoryItem : IMyInventoryItem
    {
        public MyFixedPoint Amount;

        public MyObjectBuilder_PhysicalObject Content;

        public uint ItemId;

        public MyPhysicalInventoryItem(MyFixedPoint amount, MyObjectBuilder_PhysicalObject content, float scale = 1f)
        {
            Amount = amount;
            Content = content;
            ItemId = 0;
        }

        MyFixedPoint IMyInventoryItem.Amount => Amount;

        MyObjectBuilder_PhysicalObject IMyInventoryItem.Content => Content;

        uint IMyInventoryItem.ItemId => ItemId;
    }
}
