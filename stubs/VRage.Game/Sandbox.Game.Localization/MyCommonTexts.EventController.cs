// Engine stand-in: the ids of the unit symbols that the event controller's events show (their localized strings are not part of the source).
using VRage.Utils;

namespace Sandbox.Game.Localization
{
    public static partial class MyCommonTexts
    {
        public static readonly MyStringId DegreeSymbol = MyStringId.GetOrCompute("DegreeSymbol");
        public static readonly MyStringId GravityUnitSymbol = MyStringId.GetOrCompute("GravityUnitSymbol");
        public static readonly MyStringId LengthUnitSymbol = MyStringId.GetOrCompute("LengthUnitSymbol");
        public static readonly MyStringId PercentSign = MyStringId.GetOrCompute("PercentSign");
    }
}
