// Engine stand-in: the ids of the news popup texts (their localized strings are not part of the source).
using VRage.Utils;

namespace Sandbox.Game.Localization
{
    public static partial class MyCommonTexts
    {
        public static readonly MyStringId LatestNews = MyStringId.GetOrCompute("LatestNews");
        public static readonly MyStringId Close = MyStringId.GetOrCompute("Close");
        public static readonly MyStringId GoToStore = MyStringId.GetOrCompute("GoToStore");
    }
}
