// Engine stand-in: a terminal list box.
using System;
using System.Collections.Generic;
using Sandbox.Game.Entities.Cube;
using Sandbox.Graphics.GUI;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlListbox<T> : MyTerminalControl<T> where T : MyTerminalBlock
    {
        public MyTerminalControlListbox(string id, MyStringId title, MyStringId tooltip, bool multiSelect = false, int visibleRowsCount = 0) : base(id) { }

        public MyGuiControlListbox Listbox { get; } = new MyGuiControlListbox();

        public Action<T, ICollection<MyGuiControlListbox.Item>, ICollection<MyGuiControlListbox.Item>, ICollection<MyGuiControlListbox.Item>> ListContent { get; set; }

        public Action<T, List<MyGuiControlListbox.Item>> ItemSelected { get; set; }

        // A list box's focus mode.
        public bool SimpleFocusMode { get; set; }

        // Raised with the items a user selects in a terminal list box.
        public Action<T, List<MyGuiControlListbox.Item>> ItemSelectionChanged { get; set; }
    }
}
