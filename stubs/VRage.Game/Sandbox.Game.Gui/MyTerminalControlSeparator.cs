// Engine stand-in: a separator line between terminal controls.
using Sandbox.Game.Entities.Cube;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlSeparator<T> : MyTerminalControl<T> where T : MyTerminalBlock
    {
        public MyTerminalControlSeparator() : base("Separator") { }
    }
}
