// Engine stand-in: a terminal slider: its value through the block, within its limits.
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

        private Func<T, float> m_min = block => 0f, m_max = block => 1f;

        public void SetLimits(float min, float max) => SetLimits(block => min, block => max);

        /// <summary>Moves the value by a fraction of the block's range, within its limits.</summary>
        public void Step(T block, float fraction)
        {
            float min = m_min(block), max = m_max(block);
            Setter(block, Math.Clamp(Getter(block) + fraction * (max - min), Math.Min(min, max), Math.Max(min, max)));
        }

        // A slider whose limits and default come from the block, and its delayed writing.
        public Func<T, float> DefaultValueGetter { get; set; }
        public bool InvokeValueChangedOnRelease { get; set; }
        public bool DelayedValueChanger { get; set; }
        public Action<T, MyGuiControlBlockProperty, float, StringBuilder> AdvancedDelayedWriter { get; set; }

        public event Action<T, bool, float> MouseOverChanged;

        public void SetLimits(Func<T, float> min, Func<T, float> max)
        {
            m_min = min;
            m_max = max;
        }

        // Whether a slider's value is shown as a whole number.
        public bool ParseAsInteger { get; set; }
    }
}
