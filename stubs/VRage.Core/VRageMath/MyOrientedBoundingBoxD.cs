// Working replacement: a box turned by a rotation: its centre, half extents and orientation.
namespace VRageMath
{
    public partial struct MyOrientedBoundingBoxD
    {
        public Vector3D Center;

        public Vector3D HalfExtent;

        public Quaternion Orientation;

        /// <summary>The box turned by the matrix's rotation and moved by its translation.</summary>
        public MyOrientedBoundingBoxD(BoundingBox box, MatrixD matrix)
        {
            Center = Vector3D.Transform(box.Center, matrix);
            HalfExtent = box.HalfExtents;
            Orientation = Quaternion.CreateFromRotationMatrix(matrix);
        }

        /// <summary>Writes the eight corners into corners from startIndex on.</summary>
        public void GetCorners(Vector3D[] corners, int startIndex)
        {
            MatrixD rotation = MatrixD.CreateFromQuaternion(Orientation);
            for (int i = 0; i < 8; i++)
            {
                var local = new Vector3D((i & 1) == 0 ? -HalfExtent.X : HalfExtent.X, (i & 2) == 0 ? -HalfExtent.Y : HalfExtent.Y, (i & 4) == 0 ? -HalfExtent.Z : HalfExtent.Z);
                corners[startIndex + i] = Center + Vector3D.TransformNormal(local, rotation);
            }
        }
    }
}
