// Engine stand-in: an inventory: a list of items; adding one raises InventoryContentChanged.
using System.Collections.Generic;
using VRage;
using VRage.Game;
using VRage.Game.Entity;
using VRage.ObjectBuilders;

namespace Sandbox.Game
{
    public partial class MyInventory : MyInventoryBase
    {
        private readonly List<MyPhysicalInventoryItem> m_items = new List<MyPhysicalInventoryItem>();

        private uint m_nextItemId;

        public MyEntity Owner => Entity;

        public List<MyPhysicalInventoryItem> GetItems() => m_items;

        public override bool AddItems(MyFixedPoint amount, MyObjectBuilder_Base objectBuilder)
        {
            if (!(objectBuilder is MyObjectBuilder_PhysicalObject content))
                return false;
            var item = new MyPhysicalInventoryItem { Amount = amount, Content = content, ItemId = m_nextItemId++ };
            m_items.Add(item);
            RaiseContentChanged(item, amount);
            return true;
        }
    }
}
