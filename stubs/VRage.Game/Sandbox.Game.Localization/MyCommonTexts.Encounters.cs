// Engine stand-in: the ids of the encounter GPS texts (their localized strings are not part of the source).
using VRage.Utils;

namespace Sandbox.Game.Localization
{
    public static partial class MyCommonTexts
    {
        public static readonly MyStringId GpsContainerRemainingTimeMins = MyStringId.GetOrCompute("GpsContainerRemainingTimeMins");
        public static readonly MyStringId GpsGlobalEncounterLessMin = MyStringId.GetOrCompute("GpsGlobalEncounterLessMin");
    }
}
