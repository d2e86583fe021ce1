// Working replacement: a range with a default value inside it.
namespace VRageMath
{
    public struct MyBounds
    {
        public float Min;
        public float Max;
        public float Default;

        public float Clamp(float value) => MathHelper.Clamp(value, Min, Max);
    }
}
