// Engine stand-in: what a conveyor end pulls or pushes: its owner, its inventory and the filter of the items.
namespace Sandbox.Game.GameSystems.Conveyors
{
    public partial class PullInformation
    {
        public long OwnerID;

        public MyInventory Inventory;

        public MyInventoryConstraint Constraint;
    }
}
