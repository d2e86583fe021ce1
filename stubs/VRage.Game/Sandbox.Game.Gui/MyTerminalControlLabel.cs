// Engine stand-in: a terminal label.
using Sandbox.Game.Entities.Cube;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlLabel<T> : MyTerminalControl<T> where T : MyTerminalBlock
    {
        public MyTerminalControlLabel(MyStringId label) : base(label.String) { }
    }
}
