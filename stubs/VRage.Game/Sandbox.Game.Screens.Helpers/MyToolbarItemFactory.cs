// Engine stand-in: makes a toolbar item from its saved builder (terminal block actions only).
using Sandbox.Common.ObjectBuilders;
using VRage.Game;

namespace Sandbox.Game.Screens.Helpers
{
    public static partial class MyToolbarItemFactory
    {
        public static MyToolbarItem CreateToolbarItem(MyObjectBuilder_ToolbarItem data) =>
            data is MyObjectBuilder_ToolbarItemTerminalBlock block ? new MyToolbarItemTerminalBlock(block.BlockEntityId, block._Action) : null;
    }
}
