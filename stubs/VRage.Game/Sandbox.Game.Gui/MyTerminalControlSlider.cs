// Engine stand-in: a terminal slider.
using System;
using System.Text;
using Sandbox.Game.Entities.Cube;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlSlider<T> : MyTerminalControl<T> where T : MyTerminalBlock
    {
        public MyTerminalControlSlider(string id, MyStringId title, MyStringId tooltip, bool isAutoscaleEnabled = false, bool isAutoScaleEnabled = false) : base(id) { }

        public float? DefaultValue { get; set; }

        public Func<T, float> Getter { get; set; }

        public Action<T, float> Setter { get; set; }

        public Action<T, StringBuilder> Writer { get; set; }

        public void SetLimits(float min, float max) { }
    }
}
