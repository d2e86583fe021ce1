// Working replacement: a sphere in double precision.
namespace VRageMath
{
    public partial struct BoundingSphereD
    {
        public Vector3D Center;
        public double Radius;

        public BoundingSphereD(Vector3D center, double radius)
        {
            Center = center;
            Radius = radius;
        }
    }
}
