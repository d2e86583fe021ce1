// Engine stand-in: a debug screen's vertical spacing, and a slider that shows a value read by a getter and reports changes to a handler.
using System;
using Sandbox.Graphics.GUI;
using VRageMath;

namespace Sandbox.Game.Gui
{
    public abstract partial class MyGuiScreenDebugBase
    {
        protected void AddVerticalSpacing(float value = 0.01f) => m_currentPosition.Y += value;

        protected MyGuiControlSlider AddSlider(string text, float valueMin, float valueMax, float defaultValue, Func<float> getValue, Action<float> changeValue)
        {
            AddLabel(text, Vector4.One, 0.8f);
            MyGuiControlSlider slider = Add(new MyGuiControlSlider(m_currentPosition, valueMin, valueMax, defaultValue: getValue?.Invoke() ?? defaultValue));
            slider.ValueChanged = s => changeValue?.Invoke(s.Value);
            return slider;
        }
    }
}
