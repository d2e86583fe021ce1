// Engine stand-in: the separator lines of a screen.
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlSeparatorList : MyGuiControlBase
    {
        public void AddHorizontal(Vector2 start, float length, float width = 0f, Vector4? color = null) { }
    }
}
