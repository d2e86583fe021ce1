// Working replacement: angle constants and conversion.
namespace VRageMath
{
    public static partial class MathHelper
    {
        public const float TwoPi = 6.28318548f;

        public static float ToDegrees(float radians) => radians * (180f / 3.14159274f);
    }
}
