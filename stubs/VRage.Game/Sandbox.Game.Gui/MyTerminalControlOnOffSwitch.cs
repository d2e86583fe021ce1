// Engine stand-in: a terminal on/off switch.
using System;
using Sandbox.Game.Entities.Cube;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlOnOffSwitch<T> : MyTerminalControl<T> where T : MyTerminalBlock
    {
        public MyTerminalControlOnOffSwitch(string id, MyStringId title, MyStringId tooltip = default) : base(id) { }

        public Func<T, bool> Getter { get; set; }

        public Action<T, bool> Setter { get; set; }

        // An on/off switch with its on and off texts.
        public MyTerminalControlOnOffSwitch(string id, MyStringId title, MyStringId tooltip, MyStringId? on, MyStringId? off)
            : this(id, title, tooltip) { }
    }
}
