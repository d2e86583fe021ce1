// Engine stand-in: adding items through the mod interface of an inventory.
using VRage.ObjectBuilders;

namespace VRage.Game.ModAPI
{
    public partial interface IMyInventory
    {
        bool CanAddItemAmount(IMyInventoryItem item, MyFixedPoint amount);

        void AddItems(MyFixedPoint amount, MyObjectBuilder_PhysicalObject objectBuilder);
    }
}
