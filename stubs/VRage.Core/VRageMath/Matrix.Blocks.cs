// Working replacement: more of the float matrix (the zero matrix, rotations, sums and products with double matrices).
namespace VRageMath
{
    public partial struct Matrix
    {
        public static readonly Matrix Zero = new Matrix();

        public static Matrix CreateRotationX(float radians) => (Matrix)MatrixD.CreateFromQuaternion(Quaternion.CreateFromAxisAngle(new Vector3(1, 0, 0), radians));

        public static Matrix CreateRotationY(float radians) => (Matrix)MatrixD.CreateFromQuaternion(Quaternion.CreateFromAxisAngle(new Vector3(0, 1, 0), radians));

        public static Matrix CreateRotationZ(float radians) => (Matrix)MatrixD.CreateFromQuaternion(Quaternion.CreateFromAxisAngle(new Vector3(0, 0, 1), radians));

        public static MatrixD operator *(Matrix a, MatrixD b) => (MatrixD)a * b;

        public static bool operator ==(Matrix a, Matrix b) => a.Equals(b);

        public static bool operator !=(Matrix a, Matrix b) => !a.Equals(b);

        public override bool Equals(object obj) => obj is Matrix m && ((MatrixD)this).Equals((MatrixD)m);

        public override int GetHashCode() => Translation.GetHashCode();
    }
}
