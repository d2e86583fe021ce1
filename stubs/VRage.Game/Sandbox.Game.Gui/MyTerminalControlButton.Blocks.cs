// Engine stand-in: a terminal button's title.
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlButton<T>
    {
        public MyStringId Title { get; set; }
    }
}
