// Engine stand-in: the ids of the texts the AI mission and combat blocks show (their localized strings are not part of the source).
using VRage.Utils;

namespace Sandbox.Game.Localization
{
    public static partial class MyCommonTexts
    {
        public static readonly MyStringId Thrust_Back = MyStringId.GetOrCompute("Thrust_Back");
        public static readonly MyStringId Thrust_Down = MyStringId.GetOrCompute("Thrust_Down");
        public static readonly MyStringId Thrust_Left = MyStringId.GetOrCompute("Thrust_Left");
        public static readonly MyStringId Thrust_Right = MyStringId.GetOrCompute("Thrust_Right");
        public static readonly MyStringId Thrust_Up = MyStringId.GetOrCompute("Thrust_Up");
    }
}
