// Working replacement: an axis-aligned box of floats.
namespace VRageMath
{
    public partial struct BoundingBox
    {
        public Vector3 Min;

        public Vector3 Max;

        public BoundingBox(Vector3 min, Vector3 max)
        {
            Min = min;
            Max = max;
        }

        public Vector3 Center => (Min + Max) / 2f;

        public Vector3 HalfExtents => (Max - Min) / 2f;
    }
}
