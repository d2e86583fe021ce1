// Engine stand-in: a terminal combo box.
using System;
using System.Collections.Generic;
using Sandbox.Game.Entities.Cube;
using VRage.ModAPI;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlCombobox<T> : MyTerminalControl<T> where T : MyTerminalBlock
    {
        public MyTerminalControlCombobox(string id, MyStringId title, MyStringId tooltip) : base(id) { }

        public Action<T, ICollection<MyTerminalControlComboBoxItem>> ComboBoxContentWithBlock { get; set; }

        public Func<T, long> Getter { get; set; }

        public Action<T, long> Setter { get; set; }

        // A combo box's items, its tooltip and the range of its saved values.
        public MyTerminalControlCombobox(string id, MyStringId title, MyStringId tooltip, bool isAutoscaleEnabled, bool isAutoEllipsisEnabled)
            : this(id, title, tooltip) => Tooltip = tooltip;

        public MyStringId Tooltip { get; set; }

        public Action<List<MyTerminalControlComboBoxItem>> ComboBoxContent { get; set; }

        public void SetSerializerRange(int min, int max) { }

        // A combo box with a tooltip that depends on the block.
        public MyTerminalControlCombobox(string id, MyStringId title, MyStringId tooltip, bool supportsMultipleBlocks) : this(id, title, tooltip) => SupportsMultipleBlocks = supportsMultipleBlocks;

        public Func<T, string> DynamicTooltipGetter { get; set; }
    }
}
