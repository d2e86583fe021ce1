// Engine stand-in: a slider between a minimum and a maximum; ValueChanged is raised when its value changes.
using System;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlSlider : MyGuiControlBase
    {
        private float m_value;

        public MyGuiControlSlider(Vector2? position = null, float minValue = 0f, float maxValue = 1f, float width = 0.29f, float? defaultValue = null, Vector4? color = null,
            string labelText = null, int labelDecimalPlaces = 1, float labelScale = 0.8f, float labelSpaceWidth = 0f, string labelFont = null, string toolTip = null,
            MyGuiDrawAlignEnum originAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER, bool intValue = false, bool showIntValue = false)
        {
            Position = position ?? Vector2.Zero;
            MinValue = minValue;
            MaxValue = maxValue;
            m_value = defaultValue ?? minValue;
            OriginAlign = originAlign;
        }

        public bool CustomLabelPosition { get; set; }
        public bool CustomLabelText { get; set; }
        public MyGuiControlLabel Label { get; } = new MyGuiControlLabel();
        public float MinValue { get; set; }
        public float MaxValue { get; set; }

        public Action<MyGuiControlSlider> ValueChanged;

        public float Value
        {
            get { return m_value; }
            set
            {
                m_value = MathHelper.Clamp(value, MinValue, MaxValue);
                ValueChanged?.Invoke(this);
            }
        }

        // Whether the user is dragging the slider (a test sets it).
        public bool IsCurrentlyHandlingInput { get; set; }
    }
}
