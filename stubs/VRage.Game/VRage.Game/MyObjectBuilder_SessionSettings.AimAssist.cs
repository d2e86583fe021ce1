// Engine stand-in: the world setting of gamepad aim assist.
namespace VRage.Game
{
    public partial class MyObjectBuilder_SessionSettings
    {
        public bool EnableGamepadAimAssist = true;
    }
}
