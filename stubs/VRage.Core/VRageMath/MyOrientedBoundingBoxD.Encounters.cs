// Working replacement: the axis-aligned box around a turned box.
namespace VRageMath
{
    public partial struct MyOrientedBoundingBoxD
    {
        public BoundingBoxD GetAABB()
        {
            var corners = new Vector3D[8];
            GetCorners(corners, 0);
            var box = new BoundingBoxD(corners[0], corners[0]);
            foreach (Vector3D corner in corners)
            {
                box.Min = new Vector3D(System.Math.Min(box.Min.X, corner.X), System.Math.Min(box.Min.Y, corner.Y), System.Math.Min(box.Min.Z, corner.Z));
                box.Max = new Vector3D(System.Math.Max(box.Max.X, corner.X), System.Math.Max(box.Max.Y, corner.Y), System.Math.Max(box.Max.Z, corner.Z));
            }
            return box;
        }
    }
}
