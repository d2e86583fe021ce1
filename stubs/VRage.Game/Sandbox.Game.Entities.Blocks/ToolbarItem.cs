// Engine stand-in: a toolbar item as it is sent over the network (the block and the action).
using Sandbox.Game.Screens.Helpers;

namespace Sandbox.Game.Entities.Blocks
{
    public partial struct ToolbarItem
    {
        public long EntityID;

        public string Action;

        public static ToolbarItem FromItem(MyToolbarItem item) =>
            item is MyToolbarItemTerminalBlock block ? new ToolbarItem { EntityID = block.BlockEntityId, Action = block.ActionId } : default;

        public static MyToolbarItem ToItem(ToolbarItem item) => new MyToolbarItemTerminalBlock(item.EntityID, item.Action);
    }
}
