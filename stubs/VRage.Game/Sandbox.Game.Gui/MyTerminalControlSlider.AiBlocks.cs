// Engine stand-in: a slider whose limits and default come from the block, and its delayed writing (see MyTerminalControlSlider).
using System;
using System.Text;
using Sandbox.Graphics.GUI;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlSlider<T>
    {
        public Func<T, float> DefaultValueGetter { get; set; }
        public bool InvokeValueChangedOnRelease { get; set; }
        public bool DelayedValueChanger { get; set; }
        public Action<T, MyGuiControlBlockProperty, float, StringBuilder> AdvancedDelayedWriter { get; set; }

        public event Action<T, bool, float> MouseOverChanged;

        public void SetLimits(Func<T, float> min, Func<T, float> max) { }
    }
}
