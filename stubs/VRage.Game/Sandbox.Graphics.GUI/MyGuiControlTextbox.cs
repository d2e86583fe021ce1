// Engine stand-in: a one-line text box.
using System;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public enum MyGuiControlTextboxStyleEnum
    {
        Default,
        Debug
    }

    public partial class MyGuiControlTextbox : MyGuiControlBase
    {
        public MyGuiControlTextbox(Vector2? position = null, string defaultText = null, int maxLength = 512, Vector4? textColor = null, float textScale = 1f)
        {
            Position = position ?? Vector2.Zero;
            Text = defaultText ?? "";
        }

        public string Text { get; set; }
        public MyGuiControlTextboxStyleEnum VisualStyle { get; set; }

        public event Action<MyGuiControlTextbox> TextChanged;
    }
}
