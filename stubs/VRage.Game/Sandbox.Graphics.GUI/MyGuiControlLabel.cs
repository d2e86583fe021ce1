// Engine stand-in: a text label of a GUI screen.
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlLabel : MyGuiControlBase
    {
        public MyGuiControlLabel(Vector2? position = null, Vector2? size = null, string text = null, MyGuiDrawAlignEnum originAlign = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_CENTER)
        {
            Position = position ?? Vector2.Zero;
            Size = size ?? Vector2.Zero;
            Text = text;
            OriginAlign = originAlign;
        }

        public string Text { get; set; }
        public float TextScale { get; set; } = 1f;
    }
}
