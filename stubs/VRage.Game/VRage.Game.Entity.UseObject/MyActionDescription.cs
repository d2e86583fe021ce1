// Engine stand-in: the hint shown for a use object's action, for keyboard and for gamepad.
using VRage.Utils;

namespace VRage.Game.Entity.UseObject
{
    public partial struct MyActionDescription
    {
        public MyStringId Text;

        public object[] FormatParams;

        public bool IsTextControlHint;

        public MyStringId? JoystickText;

        public object[] JoystickFormatParams;

        public bool ShowForGamepad;
    }
}
