// Engine stand-in: a terminal check box.
using System;
using Sandbox.Game.Entities.Cube;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlCheckbox<T> : MyTerminalControl<T> where T : MyTerminalBlock
    {
        public MyTerminalControlCheckbox(string id, MyStringId title, MyStringId tooltip) : base(id) { }

        public Func<T, bool> Getter { get; set; }

        public Action<T, bool> Setter { get; set; }
    }
}
