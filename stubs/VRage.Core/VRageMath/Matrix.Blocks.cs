// Working replacement: more of the float matrix (the zero matrix, rotations, rescaling, products with double matrices, equality).
namespace VRageMath
{
    public partial struct Matrix
    {
        public static readonly Matrix Zero = new Matrix();

        public static Matrix CreateRotationX(float radians) => (Matrix)MatrixD.CreateFromQuaternion(Quaternion.CreateFromAxisAngle(new Vector3(1, 0, 0), radians));

        public static Matrix CreateRotationY(float radians) => (Matrix)MatrixD.CreateFromQuaternion(Quaternion.CreateFromAxisAngle(new Vector3(0, 1, 0), radians));

        public static Matrix CreateRotationZ(float radians) => (Matrix)MatrixD.CreateFromQuaternion(Quaternion.CreateFromAxisAngle(new Vector3(0, 0, 1), radians));

        /// <summary>The matrix with its rotation rows and translation scaled by a factor.</summary>
        public static Matrix Rescale(Matrix matrix, float scale)
        {
            matrix.M11 *= scale; matrix.M12 *= scale; matrix.M13 *= scale;
            matrix.M21 *= scale; matrix.M22 *= scale; matrix.M23 *= scale;
            matrix.M31 *= scale; matrix.M32 *= scale; matrix.M33 *= scale;
            matrix.M41 *= scale; matrix.M42 *= scale; matrix.M43 *= scale;
            return matrix;
        }

        public static MatrixD operator *(Matrix a, MatrixD b) => (MatrixD)a * b;

        public static bool operator ==(Matrix a, Matrix b) => a.Equals(b);

        public static bool operator !=(Matrix a, Matrix b) => !a.Equals(b);

        public override bool Equals(object obj) => obj is Matrix m && ((MatrixD)this).Equals((MatrixD)m);

        public override int GetHashCode() => Translation.GetHashCode();
    }
}
