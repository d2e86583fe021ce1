// Engine stand-in: a text box of several lines; the text is kept as it is appended.
using System;
using System.Text;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public enum MyGuiControlMultilineStyleEnum
    {
        Default,
        BackgroundBordered,
        ScenarioDescription
    }

    public partial class MyVScrollbar
    {
        public bool Visible { get; set; }
        public float Value { get; set; }
        public float PageSize { get; set; }

        public void ChangeValue(float amount) => Value += amount;
    }

    public partial class MyGuiControlMultilineText : MyGuiControlBase
    {
        public MyGuiControlMultilineText(Vector2? position = null, Vector2? size = null, Vector4? backgroundColor = null, string font = null, float textScale = 1f,
            MyGuiDrawAlignEnum textAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, StringBuilder contents = null, bool drawScrollbarV = true, bool drawScrollbarH = true,
            MyGuiDrawAlignEnum textBoxAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP)
        {
            Position = position ?? Vector2.Zero;
            Size = size ?? Vector2.Zero;
            TextScale = textScale;
            TextAlign = textAlign;
            TextBoxAlign = textBoxAlign;
            if (contents != null)
                Text.Append(contents);
        }

        public StringBuilder Text { get; set; } = new StringBuilder();
        public float TextScale { get; set; } = 1f;
        public MyGuiDrawAlignEnum TextAlign { get; set; }
        public MyGuiDrawAlignEnum TextBoxAlign { get; set; }
        public Vector2 TextOffset { get; set; }
        public Vector4 TextColor { get; set; }
        public bool TextWrap { get; set; }
        public MyGuiBorderThickness TextPadding { get; set; }
        public MyGuiControlMultilineStyleEnum VisualStyle { get; set; }
        public MyVScrollbar ScrollbarV { get; } = new MyVScrollbar();

        public void RecalculateScrollBar() { }

        public void SetScrollbarPageV(float page) => ScrollbarV.Value = page;

        public event Action<MyGuiControlBase, string> OnLinkClicked;

        public void Clear() => Text.Clear();

        public void AppendText(string text) => Text.Append(text);

        public void AppendLine() => Text.AppendLine();
    }
}
