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

        // A check box with its on and off texts and layout.
        public MyTerminalControlCheckbox(string id, MyStringId title, MyStringId tooltip, MyStringId? on, MyStringId? off, bool isAutoscaleEnabled = false,
            bool isAutoEllipsisEnabled = false, bool isAutoScaleEnabledForLabels = false, float maxWidth = 1f)
            : this(id, title, tooltip) { }
    }
}
