// Engine stand-in: raised with the items a user selects in a terminal list box.
using System;
using System.Collections.Generic;
using Sandbox.Graphics.GUI;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlListbox<T>
    {
        public Action<T, List<MyGuiControlListbox.Item>> ItemSelectionChanged { get; set; }
    }
}
