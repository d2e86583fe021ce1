// Engine stand-in: a random whole number below a bound.
namespace VRage.Utils
{
    public static partial class MyUtils
    {
        public static int GetRandomInt(int maxValue) => GetRandomInt(0, maxValue);
    }
}
