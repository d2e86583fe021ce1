// Engine stand-in: the kinds of damage.
using VRage.Utils;

namespace VRage.Game
{
    public static partial class MyDamageType
    {
        public static readonly MyStringHash Radioactivity = MyStringHash.GetOrCompute("Radioactivity");
        public static readonly MyStringHash Weather = MyStringHash.GetOrCompute("Weather");
        public static readonly MyStringHash Hunger = MyStringHash.GetOrCompute("Hunger");
    }
}
