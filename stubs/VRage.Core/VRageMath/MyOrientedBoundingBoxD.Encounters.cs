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
                box = new BoundingBoxD(Vector3D.Min(box.Min, corner), Vector3D.Max(box.Max, corner));
            return box;
        }
    }
}
