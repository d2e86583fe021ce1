// Working replacement: the engine's scalar helpers.
namespace VRageMath
{
    public static partial class MathHelper
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }
}
