// Engine stand-in: the mod interface of an item in an inventory.
using VRage.ObjectBuilders;

namespace VRage.Game.ModAPI
{
    public partial interface IMyInventoryItem
    {
        MyFixedPoint Amount { get; }

        MyObjectBuilder_PhysicalObject Content { get; }

        uint ItemId { get; }
    }
}
