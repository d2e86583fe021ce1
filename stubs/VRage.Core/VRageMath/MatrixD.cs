// Working replacement: a 4x4 transform matrix of doubles (row vectors: translation in the fourth row, forward along -Z).
namespace VRageMath
{
    public partial struct MatrixD
    {
        public double M11, M12, M13, M14;
        public double M21, M22, M23, M24;
        public double M31, M32, M33, M34;
        public double M41, M42, M43, M44;

        public static readonly MatrixD Identity = new MatrixD { M11 = 1, M22 = 1, M33 = 1, M44 = 1 };

        public Vector3D Translation
        {
            get => new Vector3D(M41, M42, M43);
            set { M41 = value.X; M42 = value.Y; M43 = value.Z; }
        }

        public Vector3D Right
        {
            get => new Vector3D(M11, M12, M13);
            set { M11 = value.X; M12 = value.Y; M13 = value.Z; }
        }

        public Vector3D Up
        {
            get => new Vector3D(M21, M22, M23);
            set { M21 = value.X; M22 = value.Y; M23 = value.Z; }
        }

        public Vector3D Backward
        {
            get => new Vector3D(M31, M32, M33);
            set { M31 = value.X; M32 = value.Y; M33 = value.Z; }
        }

        public Vector3D Forward
        {
            get => -Backward;
            set => Backward = -value;
        }

        public Vector3D Left => -Right;

        public Vector3D Down => -Up;

        public static MatrixD CreateWorld(Vector3D position, Vector3 forward, Vector3 up)
        {
            Vector3D backward = -Vector3D.Normalize(forward);
            Vector3D right = Vector3D.Normalize(Vector3D.Cross(up, backward));
            MatrixD result = Identity;
            result.Right = right;
            result.Up = Vector3D.Cross(backward, right);
            result.Backward = backward;
            result.Translation = position;
            return result;
        }

        public static MatrixD CreateWorld(Vector3D position) => CreateTranslation(position);

        public static MatrixD CreateTranslation(Vector3D position)
        {
            MatrixD result = Identity;
            result.Translation = position;
            return result;
        }

        public static MatrixD CreateFromQuaternion(Quaternion q)
        {
            double xx = q.X * q.X, yy = q.Y * q.Y, zz = q.Z * q.Z;
            double xy = q.X * q.Y, zw = q.Z * q.W, zx = q.Z * q.X, yw = q.Y * q.W, yz = q.Y * q.Z, xw = q.X * q.W;
            return new MatrixD
            {
                M11 = 1 - 2 * (yy + zz), M12 = 2 * (xy + zw), M13 = 2 * (zx - yw),
                M21 = 2 * (xy - zw), M22 = 1 - 2 * (zz + xx), M23 = 2 * (yz + xw),
                M31 = 2 * (zx + yw), M32 = 2 * (yz - xw), M33 = 1 - 2 * (yy + xx),
                M44 = 1,
            };
        }

        public static MatrixD Transpose(MatrixD m) => new MatrixD
        {
            M11 = m.M11, M12 = m.M21, M13 = m.M31, M14 = m.M41,
            M21 = m.M12, M22 = m.M22, M23 = m.M32, M24 = m.M42,
            M31 = m.M13, M32 = m.M23, M33 = m.M33, M34 = m.M43,
            M41 = m.M14, M42 = m.M24, M43 = m.M34, M44 = m.M44,
        };

        /// <summary>The inverse of a rigid transform (rotation and translation).</summary>
        public static MatrixD Invert(MatrixD m)
        {
            MatrixD result = Transpose(m.GetOrientation());
            result.Translation = -Vector3D.TransformNormal(m.Translation, result);
            return result;
        }

        public MatrixD GetOrientation()
        {
            MatrixD result = this;
            result.M41 = result.M42 = result.M43 = 0;
            result.M14 = result.M24 = result.M34 = 0;
            result.M44 = 1;
            return result;
        }

        public static MatrixD operator *(MatrixD a, MatrixD b) => new MatrixD
        {
            M11 = a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.M41,
            M12 = a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.M42,
            M13 = a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.M43,
            M14 = a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44,
            M21 = a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.M41,
            M22 = a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.M42,
            M23 = a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.M43,
            M24 = a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44,
            M31 = a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.M41,
            M32 = a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.M42,
            M33 = a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.M43,
            M34 = a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44,
            M41 = a.M41 * b.M11 + a.M42 * b.M21 + a.M43 * b.M31 + a.M44 * b.M41,
            M42 = a.M41 * b.M12 + a.M42 * b.M22 + a.M43 * b.M32 + a.M44 * b.M42,
            M43 = a.M41 * b.M13 + a.M42 * b.M23 + a.M43 * b.M33 + a.M44 * b.M43,
            M44 = a.M41 * b.M14 + a.M42 * b.M24 + a.M43 * b.M34 + a.M44 * b.M44,
        };
    }
}
