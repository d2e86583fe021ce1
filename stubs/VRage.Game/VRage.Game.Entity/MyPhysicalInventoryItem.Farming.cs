// Engine stand-in: an item made from its amount and content; it is also the mod interface of an item.
using VRage.Game.ModAPI;
using VRage.ObjectBuilders;

namespace VRage.Game.Entity
{
    public partial struct MyPhysicalInventoryItem : IMyInventoryItem
    {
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
