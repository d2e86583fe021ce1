// Working replacement: the engine's scalar helpers (comparison within a small tolerance, degrees to radians).
namespace VRageMath
{
    public static partial class MathHelper
    {
        public const float EPSILON = 0.00001f;

        public static bool IsEqual(float value1, float value2) => System.Math.Abs(value1 - value2) <= EPSILON;

        public static float ToRadians(float degrees) => degrees * (float)System.Math.PI / 180f;
    }
}
