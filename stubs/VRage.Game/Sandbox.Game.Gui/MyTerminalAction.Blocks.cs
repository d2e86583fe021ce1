// Engine stand-in: a toolbar action that runs on a block and writes its state.
using System;
using System.Text;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalAction<T>
    {
        public MyTerminalAction(string id, StringBuilder name, Action<T> action, Action<T, StringBuilder> writer, string icon)
            : this(id, name, icon)
        {
            Action = action;
            Writer = writer;
        }
    }
}
