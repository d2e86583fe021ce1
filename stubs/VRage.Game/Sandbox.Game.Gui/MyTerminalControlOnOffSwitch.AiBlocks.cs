// Engine stand-in: an on/off switch with its on and off texts (see MyTerminalControlOnOffSwitch).
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlOnOffSwitch<T>
    {
        public MyTerminalControlOnOffSwitch(string id, MyStringId title, MyStringId tooltip, MyStringId? on, MyStringId? off)
            : this(id, title, tooltip) { }
    }
}
