// Engine stand-in: the mouse and the analog controls; offline nothing moves and nothing is pressed.
using VRage.Utils;
using VRageMath;

namespace VRage.Input
{
    public partial class MyInput
    {
        public Vector2 GetMousePosition() => Vector2.Zero;

        public int DeltaMouseScrollWheelValue() => 0;

        public bool IsLeftMousePressed() => false;

        public bool IsNewLeftMousePressed() => false;

        public bool IsNewPrimaryButtonPressed() => false;

        public bool IsNewPrimaryButtonReleased() => false;
    }

    public static partial class MyControllerHelper
    {
        public const float GAMEPAD_ANALOG_SCROLL_SPEED = 0.2f;

        public static float IsControlAnalog(MyStringId context, MyStringId control, bool gamepadOnly) => 0f;
    }
}
