// Engine stand-in: a terminal button.
using System;
using Sandbox.Game.Entities.Cube;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlButton<T> : MyTerminalControl<T> where T : MyTerminalBlock
    {
        public MyTerminalControlButton(string id, MyStringId title, MyStringId tooltip, Action<T> action) : base(id) => Action = action;

        public Action<T> Action { get; set; }

        // A button made hidden or disabled at first.
        public MyTerminalControlButton(string id, MyStringId title, MyStringId tooltip, Action<T> action, bool visible, bool enabled = true)
            : this(id, title, tooltip, action) { }

        // A terminal button's title.
        public MyStringId Title { get; set; }
    }
}
