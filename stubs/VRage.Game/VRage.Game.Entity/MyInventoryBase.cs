// Engine stand-in: an inventory of an entity; it tells when its content changes.
using System;
using VRage.Game.Components;
using VRage.ObjectBuilders;

namespace VRage.Game.Entity
{
    public abstract partial class MyInventoryBase : MyEntityComponentBase
    {
        public event Action<MyInventoryBase, MyPhysicalInventoryItem, MyFixedPoint> InventoryContentChanged;

        public abstract bool AddItems(MyFixedPoint amount, MyObjectBuilder_Base objectBuilder);

        protected void RaiseContentChanged(MyPhysicalInventoryItem item, MyFixedPoint amount) => InventoryContentChanged?.Invoke(this, item, amount);
    }

    /// <summary>An item in an inventory: its amount and content.</summary>
    public partial struct MyPhysicalInventoryItem
    {
        public MyFixedPoint Amount;

        public MyObjectBuilder_PhysicalObject Content;

        public uint ItemId;
    }
}
