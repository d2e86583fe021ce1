// Working replacement: the sum of the lengths of a box's twelve edges.
namespace VRageMath
{
    public partial struct BoundingBox
    {
        public float Perimeter => 4f * (Max.X - Min.X + Max.Y - Min.Y + Max.Z - Min.Z);
    }
}
