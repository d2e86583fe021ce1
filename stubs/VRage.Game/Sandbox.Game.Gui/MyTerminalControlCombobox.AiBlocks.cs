// Engine stand-in: a combo box's items, its tooltip and the range of its saved values (see MyTerminalControlCombobox).
using System;
using System.Collections.Generic;
using VRage.ModAPI;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlCombobox<T>
    {
        public MyTerminalControlCombobox(string id, MyStringId title, MyStringId tooltip, bool isAutoscaleEnabled, bool isAutoEllipsisEnabled)
            : this(id, title, tooltip) => Tooltip = tooltip;

        public MyStringId Tooltip { get; set; }

        public Action<List<MyTerminalControlComboBoxItem>> ComboBoxContent { get; set; }

        public void SetSerializerRange(int min, int max) { }
    }
}
