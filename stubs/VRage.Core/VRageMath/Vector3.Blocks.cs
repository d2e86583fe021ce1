// Working replacement: a vector transformed by a matrix of doubles.
namespace VRageMath
{
    public partial struct Vector3
    {
        public static Vector3 Transform(Vector3 vector, MatrixD matrix) => Vector3D.Transform(vector, matrix);
    }
}
