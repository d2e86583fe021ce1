// Engine stand-in: the id of the encounter GPS name (its localized string is not part of the source).
using VRage.Utils;

namespace Sandbox.Game.Localization
{
    public static partial class MySpaceTexts
    {
        public static readonly MyStringId GlobalEncounter_GPS_Name = MyStringId.GetOrCompute("GlobalEncounter_GPS_Name");
    }
}
