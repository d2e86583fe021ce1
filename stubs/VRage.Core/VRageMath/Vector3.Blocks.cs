// Working replacement: a vector transformed by a matrix of doubles (as a point, or as a direction).
namespace VRageMath
{
    public partial struct Vector3
    {
        public static Vector3 Transform(Vector3 vector, MatrixD matrix) => Vector3D.Transform(vector, matrix);

        public static Vector3 TransformNormal(Vector3 vector, MatrixD matrix) => Vector3D.TransformNormal(vector, matrix);
    }
}
