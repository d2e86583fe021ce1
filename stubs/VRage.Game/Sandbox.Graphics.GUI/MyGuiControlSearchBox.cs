// Engine stand-in: a search text box; OnTextChanged is raised with the text searched for.
using System;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlSearchBox : MyGuiControlBase
    {
        public MyGuiControlSearchBox(Vector2? position = null, Vector2? size = null, MyGuiDrawAlignEnum originAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER)
        {
            Position = position ?? Vector2.Zero;
            Size = size ?? Vector2.Zero;
            OriginAlign = originAlign;
        }

        public string SearchText { get; set; } = "";

        public event Action<string> OnTextChanged;
    }
}
