// Engine stand-in: a text box of several lines that the player can edit.
using System;
using System.Text;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlMultilineEditableText : MyGuiControlMultilineText
    {
        public MyGuiControlMultilineEditableText(Vector2? position = null, Vector2? size = null, Vector4? backgroundColor = null, string font = null, float textScale = 1f,
            MyGuiDrawAlignEnum textAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, StringBuilder contents = null, bool drawScrollbarV = true, bool drawScrollbarH = true,
            MyGuiDrawAlignEnum textBoxAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP)
            : base(position, size, backgroundColor, font, textScale, textAlign, contents, drawScrollbarV, drawScrollbarH, textBoxAlign)
        {
        }

        public Vector2 CarriageOffset { get; set; }

        public event Action<MyGuiControlMultilineEditableText> TextChanged;
    }
}
