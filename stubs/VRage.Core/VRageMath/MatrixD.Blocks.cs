// Working replacement: the product and the sum (element by element) of two double matrices.
namespace VRageMath
{
    public partial struct MatrixD
    {
        public static MatrixD Multiply(MatrixD a, MatrixD b) => a * b;

        public static MatrixD operator +(MatrixD a, MatrixD b) => new MatrixD
        {
            M11 = a.M11 + b.M11, M12 = a.M12 + b.M12, M13 = a.M13 + b.M13, M14 = a.M14 + b.M14,
            M21 = a.M21 + b.M21, M22 = a.M22 + b.M22, M23 = a.M23 + b.M23, M24 = a.M24 + b.M24,
            M31 = a.M31 + b.M31, M32 = a.M32 + b.M32, M33 = a.M33 + b.M33, M34 = a.M34 + b.M34,
            M41 = a.M41 + b.M41, M42 = a.M42 + b.M42, M43 = a.M43 + b.M43, M44 = a.M44 + b.M44,
        };
    }
}
