// Engine stand-in: a text label of a GUI screen.
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlLabel : MyGuiControlBase
    {
        public MyGuiControlLabel(Vector2? position = null, Vector2? size = null, string text = null, Vector4? colorMask = null, float textScale = 1f, string font = null,
            MyGuiDrawAlignEnum originAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER, bool isAutoEllipsisEnabled = false, float maxWidth = float.PositiveInfinity,
            bool isAutoScaleEnabled = false, float addScale = 1f)
        {
            TextScale = textScale;
            Font = font ?? Font;
            IsAutoEllipsisEnabled = isAutoEllipsisEnabled;
            Position = position ?? Vector2.Zero;
            Size = size ?? Vector2.Zero;
            Text = text;
            OriginAlign = originAlign;
        }

        public string Text { get; set; }
        public float TextScale { get; set; } = 1f;
        public string Font { get; set; } = "Blue";
        public MyGuiDrawAlignEnum DrawAlign { get; set; }
        public bool IsAutoEllipsisEnabled { get; set; }
        public MyStringId TextEnum { set => Text = value.String; }

        public void Autowrap(float width) { }

        public Vector2 GetTextSize() => Size;

        public void RecalculateSize() { }

        public void SetMaxSize(Vector2 size) { }

        public void SetMaxWidth(float width) { }
    }
}
