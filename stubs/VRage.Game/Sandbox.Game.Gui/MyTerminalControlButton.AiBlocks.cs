// Engine stand-in: a button made hidden or disabled at first (see MyTerminalControlButton).
using System;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlButton<T>
    {
        public MyTerminalControlButton(string id, MyStringId title, MyStringId tooltip, Action<T> action, bool visible, bool enabled = true)
            : this(id, title, tooltip, action) { }
    }
}
