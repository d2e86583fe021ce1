// Engine stand-in: a terminal text box.
using System;
using System.Text;
using Sandbox.Game.Entities.Cube;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlTextbox<T> : MyTerminalControl<T> where T : MyTerminalBlock
    {
        public MyTerminalControlTextbox(string id, MyStringId title, MyStringId tooltip) : base(id) { }

        public Func<T, StringBuilder> Getter { get; set; }

        public Action<T, StringBuilder> Setter { get; set; }
    }
}
