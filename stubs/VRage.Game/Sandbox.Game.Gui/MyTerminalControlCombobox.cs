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
    }
}
