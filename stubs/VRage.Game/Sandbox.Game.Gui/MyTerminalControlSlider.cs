// Engine stand-in: a terminal slider.
using System;
using System.Text;
using Sandbox.Game.Entities.Cube;
using Sandbox.Graphics.GUI;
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

        // A slider whose limits and default come from the block, and its delayed writing.
        public Func<T, float> DefaultValueGetter { get; set; }
        public bool InvokeValueChangedOnRelease { get; set; }
        public bool DelayedValueChanger { get; set; }
        public Action<T, MyGuiControlBlockProperty, float, StringBuilder> AdvancedDelayedWriter { get; set; }

        public event Action<T, bool, float> MouseOverChanged;

        public void SetLimits(Func<T, float> min, Func<T, float> max) { }

        // Whether a slider's value is shown as a whole number.
        public bool ParseAsInteger { get; set; }
    }
}
