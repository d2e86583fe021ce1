// Working replacement: a 4x4 transform matrix of floats (as MatrixD, in single precision).
namespace VRageMath
{
    public partial struct Matrix
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public static readonly Matrix Identity = new Matrix { M11 = 1, M22 = 1, M33 = 1, M44 = 1 };

        public Vector3 Translation
        {
            get => new Vector3(M41, M42, M43);
            set { M41 = value.X; M42 = value.Y; M43 = value.Z; }
        }

        public Vector3 Up
        {
            get => new Vector3(M21, M22, M23);
            set { M21 = value.X; M22 = value.Y; M23 = value.Z; }
        }

        public Vector3 Forward => new Vector3(-M31, -M32, -M33);

        public static Matrix operator *(Matrix a, Matrix b) => (Matrix)((MatrixD)a * (MatrixD)b);

        public static explicit operator MatrixD(Matrix m) => new MatrixD
        {
            M11 = m.M11, M12 = m.M12, M13 = m.M13, M14 = m.M14,
            M21 = m.M21, M22 = m.M22, M23 = m.M23, M24 = m.M24,
            M31 = m.M31, M32 = m.M32, M33 = m.M33, M34 = m.M34,
            M41 = m.M41, M42 = m.M42, M43 = m.M43, M44 = m.M44,
        };

        public static explicit operator Matrix(MatrixD m) => new Matrix
        {
            M11 = (float)m.M11, M12 = (float)m.M12, M13 = (float)m.M13, M14 = (float)m.M14,
            M21 = (float)m.M21, M22 = (float)m.M22, M23 = (float)m.M23, M24 = (float)m.M24,
            M31 = (float)m.M31, M32 = (float)m.M32, M33 = (float)m.M33, M34 = (float)m.M34,
            M41 = (float)m.M41, M42 = (float)m.M42, M43 = (float)m.M43, M44 = (float)m.M44,
        };
    }
}
