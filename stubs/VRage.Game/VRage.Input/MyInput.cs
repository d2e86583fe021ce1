// Engine stand-in: the input devices: a keyboard, and a joystick only when a test says it was last used; controls are named by their ids.
using VRage.Utils;

namespace VRage.Input
{
    public partial class MyInput
    {
        public static MyInput Static { get; } = new MyInput();

        public bool IsJoystickLastUsed { get; set; }

        public bool IsJoystickConnected() => false;

        public MyControl GetGameControl(MyStringId controlId) => new MyControl(controlId);
    }

    public partial class MyControl
    {
        private readonly MyStringId m_controlId;

        public MyControl(MyStringId controlId) => m_controlId = controlId;

        public string GetControlButtonName(MyGuiInputDeviceEnum deviceType) => m_controlId.String;
    }

    public enum MyGuiInputDeviceEnum
    {
        None,
        Keyboard,
        Mouse,
        KeyboardSecond
    }

    public static partial class MyControllerHelper
    {
        public static readonly MyStringId AX_TOOLS = MyStringId.GetOrCompute("AX_TOOLS");

        public static string GetCodeForControl(MyStringId context, MyStringId stringId) => stringId.String;
    }
}
