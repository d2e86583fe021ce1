// Engine stand-in: the ids of the screens' help texts (their localized strings are not part of the source).
using VRage.Utils;

namespace Sandbox.Game.Localization
{
    public static partial class MySpaceTexts
    {
        public static readonly MyStringId BannerControl_Help_Open = MyStringId.GetOrCompute("BannerControl_Help_Open");
    }
}
