// Engine stand-in: a combo box's items and the range of its saved values (see MyTerminalControlCombobox).
using System;
using System.Collections.Generic;
using VRage.ModAPI;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlCombobox<T>
    {
        public Action<List<MyTerminalControlComboBoxItem>> ComboBoxContent { get; set; }

        public void SetSerializerRange(int min, int max) { }
    }
}
