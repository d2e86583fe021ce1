// Engine stand-in: a control of a GUI screen: where it is, its size and the state the game sets; offline nothing is drawn.
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlBase
    {
        public string Name { get; set; }
        public Vector2 Position { get; set; }
        public virtual Vector2 Size { get; set; }
        public MyGuiDrawAlignEnum OriginAlign { get; set; }
        public bool Visible { get; set; } = true;
        public bool CanHaveFocus { get; set; }
        public object UserData { get; set; }
        public Vector4 ColorMask { get; set; }
        public bool BorderEnabled { get; set; }
        public Vector4 BorderColor { get; set; }
        public int BorderSize { get; set; }
        public MyGuiCompositeTexture BackgroundTexture { get; set; }
        public MyStringId GamepadHelpTextId { get; set; }
        public string ToolTip { get; private set; }

        public void SetToolTip(string toolTip) => ToolTip = toolTip;
    }
}
