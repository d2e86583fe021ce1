// Engine stand-in: a control that holds other controls.
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlParent : MyGuiControlBase, IMyGuiControlsParent
    {
        public MyGuiControlParent(Vector2? position = null, Vector2? size = null)
        {
            Position = position ?? Vector2.Zero;
            Size = size ?? Vector2.Zero;
        }

        public MyGuiControls Controls { get; } = new MyGuiControls();
        public bool UseRealSizeForDrawScissors { get; set; }

        public void Clear() => Controls.Clear();
    }

    public partial interface IMyGuiControlsParent
    {
        MyGuiControls Controls { get; }
    }
}
