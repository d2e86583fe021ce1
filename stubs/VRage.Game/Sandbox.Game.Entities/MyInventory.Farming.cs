// Engine stand-in: items found, counted and removed by id or type; a full inventory takes nothing. A block's container definition may give it an inventory.
using System.Linq;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;

namespace Sandbox.Game
{
    [MyComponentBuilder(typeof(MyObjectBuilder_Inventory))]
    public partial class MyInventory
    {
        public MyPhysicalInventoryItem? GetItemByID(uint id) => m_items.Where(item => item.ItemId == id).Cast<MyPhysicalInventoryItem?>().FirstOrDefault();

        public MyFixedPoint GetItemAmount(MyDefinitionId contentId) => m_items.Where(item => item.Content.GetId() == contentId).Aggregate((MyFixedPoint)0, (sum, item) => sum + item.Amount);

        public bool CanAddItemAmount(IMyInventoryItem item, MyFixedPoint amount) => VolumeFillFactor < 1f;

        void IMyInventory.AddItems(MyFixedPoint amount, VRage.ObjectBuilders.MyObjectBuilder_PhysicalObject objectBuilder) => AddItems(amount, objectBuilder);

        public void RemoveItems(uint itemId, MyFixedPoint amount)
        {
            int index = m_items.FindIndex(item => item.ItemId == itemId);
            if (index < 0)
                return;
            MyPhysicalInventoryItem item = m_items[index];
            item.Amount -= MyFixedPoint.Min(amount, item.Amount);
            if (item.Amount == 0)
                m_items.RemoveAt(index);
            else
                m_items[index] = item;
            RaiseContentChanged(item, -amount);
        }

        public void RemoveItemsOfType(MyFixedPoint amount, MyDefinitionId contentId)
        {
            foreach (MyPhysicalInventoryItem item in m_items.Where(item => item.Content.GetId() == contentId).ToList())
            {
                if (amount <= 0)
                    return;
                MyFixedPoint taken = MyFixedPoint.Min(amount, item.Amount);
                RemoveItems(item.ItemId, taken);
                amount -= taken;
            }
        }
    }
}
