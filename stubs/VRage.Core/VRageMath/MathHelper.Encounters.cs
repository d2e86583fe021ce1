// Working replacement: clamping whole numbers.
namespace VRageMath
{
    public static partial class MathHelper
    {
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
    }
}
