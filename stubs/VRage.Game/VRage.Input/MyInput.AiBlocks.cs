// Engine stand-in: keys and mouse buttons; offline nothing is pressed (see MyInput).
using VRage.Utils;

namespace VRage.Input
{
    public partial class MyInput
    {
        public bool IsLeftMouseReleased() => false;

        public bool IsKeyPress(MyKeys key) => false;
    }

    public static partial class MyControllerHelper
    {
        public static readonly MyStringId CX_GUI = MyStringId.GetOrCompute("CX_GUI");

        public static bool IsControl(MyStringId context, MyStringId control, MyControlStateType type = MyControlStateType.NEW_PRESSED, bool joystickOnly = false, bool checkMouse = true, bool checkGameController = true) => false;
    }

    public enum MyControlStateType
    {
        NEW_PRESSED, PRESSED, NEW_RELEASED,
    }

    public enum MyKeys
    {
        Left = 37, Right = 39,
    }

    public static partial class MyControlsGUI
    {
        public static readonly MyStringId MOVE_LEFT = MyStringId.GetOrCompute("MOVE_LEFT");
        public static readonly MyStringId MOVE_RIGHT = MyStringId.GetOrCompute("MOVE_RIGHT");
    }
}
