// Working replacement: larger value, interpolation and rounding.
using System;

namespace VRageMath
{
    public static partial class MathHelper
    {
        public static float Max(float a, float b) => Math.Max(a, b);

        public static float Lerp(float value1, float value2, float amount) => value1 + (value2 - value1) * amount;

        public static int RoundToInt(float value) => (int)Math.Round(value);
    }
}
