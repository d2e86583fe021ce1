// Engine stand-in: the base of debug screens: controls laid out one under another (caption, labels, buttons, combo boxes,
// check boxes and sliders); a check box or slider shows and sets its value through getter and setter, or a static field or property.
using System;
using System.Reflection;
using Sandbox.Graphics.GUI;
using VRageMath;

namespace Sandbox.Game.Gui
{
    public abstract partial class MyGuiScreenDebugBase : MyGuiScreenBase
    {
        private const float ROW = 0.04f;

        protected Vector2 m_currentPosition;

        protected float m_scale = 1f;

        protected Vector2? m_size = new Vector2(0.4f, 1.2f);

        public override string GetFriendlyName() => GetType().Name;

        private T Add<T>(T control) where T : MyGuiControlBase
        {
            Controls.Add(control);
            m_currentPosition.Y += ROW * m_scale;
            return control;
        }

        protected MyGuiControlLabel AddCaption(string text, Vector4? captionTextColor = null, Vector2? captionOffset = null, float captionScale = 0.8f) =>
            Add(new MyGuiControlLabel(m_currentPosition, text: text, colorMask: captionTextColor, textScale: captionScale));

        protected void AddShareFocusHint() { }

        protected MyGuiControlLabel AddLabel(string text, Vector4 color, float textScale) =>
            Add(new MyGuiControlLabel(m_currentPosition, text: text, colorMask: color, textScale: textScale * m_scale));

        protected MyGuiControlButton AddButton(string text, Action<MyGuiControlButton> onClick)
        {
            MyGuiControlButton button = Add(new MyGuiControlButton { Text = text });
            button.ButtonClicked += onClick;
            return button;
        }

        protected MyGuiControlCombobox AddCombo() => Add(new MyGuiControlCombobox(m_currentPosition));

        protected MyGuiControlCheckbox AddCheckBox(string text, Func<bool> getter, Action<bool> setter)
        {
            AddLabel(text, Vector4.One, 0.8f);
            MyGuiControlCheckbox checkbox = Add(new MyGuiControlCheckbox(m_currentPosition, isChecked: getter?.Invoke() ?? false));
            checkbox.IsCheckedChanged = c => setter?.Invoke(c.IsChecked);
            return checkbox;
        }

        protected MyGuiControlCheckbox AddCheckBox(string text, object instance, MemberInfo memberInfo) =>
            AddCheckBox(text, () => (bool)GetValue(instance, memberInfo), value => SetValue(instance, memberInfo, value));

        protected MyGuiControlSlider AddSlider(string text, float valueMin, float valueMax, object instance, MemberInfo memberInfo)
        {
            AddLabel(text, Vector4.One, 0.8f);
            MyGuiControlSlider slider = Add(new MyGuiControlSlider(m_currentPosition, valueMin, valueMax, defaultValue: (float)GetValue(instance, memberInfo)));
            slider.ValueChanged = s => SetValue(instance, memberInfo, s.Value);
            return slider;
        }

        private static object GetValue(object instance, MemberInfo member) => member is FieldInfo field ? field.GetValue(instance) : ((PropertyInfo)member).GetValue(instance);

        private static void SetValue(object instance, MemberInfo member, object value)
        {
            if (member is FieldInfo field)
                field.SetValue(instance, value);
            else
                ((PropertyInfo)member).SetValue(instance, value);
        }

        // A debug screen's vertical spacing, and a slider that shows a value read by a getter and reports changes to a handler.
        protected void AddVerticalSpacing(float value = 0.01f) => m_currentPosition.Y += value;

        protected MyGuiControlSlider AddSlider(string text, float valueMin, float valueMax, float defaultValue, Func<float> getValue, Action<float> changeValue)
        {
            AddLabel(text, Vector4.One, 0.8f);
            MyGuiControlSlider slider = Add(new MyGuiControlSlider(m_currentPosition, valueMin, valueMax, defaultValue: getValue?.Invoke() ?? defaultValue));
            slider.ValueChanged = s => changeValue?.Invoke(s.Value);
            return slider;
        }
    }

    /// <summary>Engine stand-in: places a debug screen in the debug menu, by group and name.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MyDebugScreenAttribute : Attribute
    {
        public readonly string Group;
        public readonly string Name;

        public MyDebugScreenAttribute(string group, string name)
        {
            Group = group;
            Name = name;
        }
    }
}
