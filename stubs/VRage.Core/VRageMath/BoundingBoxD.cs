// Working replacement: an axis-aligned box in double precision, and how a box holds a point.
namespace VRageMath
{
    public enum ContainmentType
    {
        Disjoint,
        Contains,
        Intersects
    }

    public partial struct BoundingBoxD
    {
        public Vector3D Min;
        public Vector3D Max;

        public BoundingBoxD(Vector3D min, Vector3D max)
        {
            Min = min;
            Max = max;
        }

        public Vector3D Extents => Max - Min;

        public Vector3D Center => (Min + Max) / 2.0;

        public ContainmentType Contains(Vector3D point) =>
            point.X >= Min.X && point.X <= Max.X && point.Y >= Min.Y && point.Y <= Max.Y && point.Z >= Min.Z && point.Z <= Max.Z
                ? ContainmentType.Contains : ContainmentType.Disjoint;
    }
}
