// Working replacement: the engine's comparison of floats within a tolerance, and its check for a real number.
namespace VRage
{
    public static partial class MyFloatExtensions
    {
        public static bool IsEqual(this float value, float other, float epsilon = 0.0001f) => System.Math.Abs(value - other) <= epsilon;

        public static bool IsValid(this float value) => !float.IsNaN(value) && !float.IsInfinity(value);
    }
}
