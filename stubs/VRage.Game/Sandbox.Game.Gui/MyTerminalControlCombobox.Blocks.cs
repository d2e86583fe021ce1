// Engine stand-in: a combo box with a tooltip that depends on the block.
using System;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlCombobox<T>
    {
        public MyTerminalControlCombobox(string id, MyStringId title, MyStringId tooltip, bool supportsMultipleBlocks) : this(id, title, tooltip) => SupportsMultipleBlocks = supportsMultipleBlocks;

        public Func<T, string> DynamicTooltipGetter { get; set; }
    }
}
