// Engine stand-in: the input devices: a keyboard, and a joystick only when a test says it was last used; controls are named by their ids. Offline nothing moves and nothing is pressed.
using VRage.Utils;
using VRageMath;

namespace VRage.Input
{
    public class MyInput
    {
        public static MyInput Static { get; } = new MyInput();

        public bool IsJoystickLastUsed { get; set; }

        public bool IsJoystickConnected() => false;

        public MyControl GetGameControl(MyStringId controlId) => new MyControl(controlId);

        public bool IsLeftMouseReleased() => false;

        public bool IsKeyPress(MyKeys key) => false;

        public Vector2 GetMousePosition() => Vector2.Zero;

        public int DeltaMouseScrollWheelValue() => 0;

        public bool IsLeftMousePressed() => false;

        public bool IsNewLeftMousePressed() => false;

        public bool IsNewPrimaryButtonPressed() => false;

        public bool IsNewPrimaryButtonReleased() => false;
    }

    public class MyControl
    {
        private readonly MyStringId m_controlId;

        public MyControl(MyStringId controlId) => m_controlId = controlId;

        public string GetControlButtonName(MyGuiInputDeviceEnum deviceType) => m_controlId.String;
    }

    public enum MyGuiInputDeviceEnum
    {
        None,
        Keyboard,
        Mouse
    }

    public static class MyControllerHelper
    {
        public static readonly MyStringId AX_TOOLS = MyStringId.GetOrCompute("AX_TOOLS");

        public static string GetCodeForControl(MyStringId context, MyStringId stringId) => stringId.String;

        public static readonly MyStringId CX_GUI = MyStringId.GetOrCompute("CX_GUI");

        public static bool IsControl(MyStringId context, MyStringId control, MyControlStateType type = MyControlStateType.NEW_PRESSED, bool joystickOnly = false, bool checkMouse = true, bool checkGameController = true) => false;

        public const float GAMEPAD_ANALOG_SCROLL_SPEED = 0.2f;

        public static float IsControlAnalog(MyStringId context, MyStringId control, bool gamepadOnly) => 0f;

        /// <summary>An input context nested in a parent context.</summary>
        public static MyStringId GetParentedContext(MyStringId parent, MyStringId context) => MyStringId.GetOrCompute(parent.String + "/" + context.String);
    }

    public enum MyControlStateType
    {
        NEW_PRESSED, PRESSED,
    }

    public enum MyKeys
    {
        Left = 37, Right = 39,
    }

    /// <summary>The ids of the GUI controls the game's screens read.</summary>
    public static class MyControlsGUI
    {
        public static readonly MyStringId MOVE_LEFT = MyStringId.GetOrCompute("MOVE_LEFT");
        public static readonly MyStringId MOVE_RIGHT = MyStringId.GetOrCompute("MOVE_RIGHT");
        public static readonly MyStringId BUTTON_X = MyStringId.GetOrCompute("BUTTON_X");
        public static readonly MyStringId BUTTON_Y = MyStringId.GetOrCompute("BUTTON_Y");
        public static readonly MyStringId LEFT_BUTTON = MyStringId.GetOrCompute("LEFT_BUTTON");
        public static readonly MyStringId RIGHT_BUTTON = MyStringId.GetOrCompute("RIGHT_BUTTON");
        public static readonly MyStringId SCROLL_DOWN = MyStringId.GetOrCompute("SCROLL_DOWN");
        public static readonly MyStringId SCROLL_UP = MyStringId.GetOrCompute("SCROLL_UP");
        public static readonly MyStringId SWITCH_GUI_LEFT = MyStringId.GetOrCompute("SWITCH_GUI_LEFT");
        public static readonly MyStringId SWITCH_GUI_RIGHT = MyStringId.GetOrCompute("SWITCH_GUI_RIGHT");
        public static readonly MyStringId VIEW = MyStringId.GetOrCompute("VIEW");
    }
}
