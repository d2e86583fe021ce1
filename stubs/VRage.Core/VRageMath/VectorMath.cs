// Working replacement: arithmetic of the engine's vectors and quaternions.
using System;

namespace VRageMath
{
    public partial struct Vector3
    {
        public static readonly Vector3 One = new Vector3(1f, 1f, 1f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.X, -a.Y, -a.Z);
        public static Vector3 operator *(Vector3 a, float s) => new Vector3(a.X * s, a.Y * s, a.Z * s);
        public static Vector3 operator *(float s, Vector3 a) => a * s;
        public static Vector3 operator /(Vector3 a, float s) => new Vector3(a.X / s, a.Y / s, a.Z / s);
        public static bool operator ==(Vector3 a, Vector3 b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object obj) => obj is Vector3 v && v == this;
        public override int GetHashCode() => HashCode.Combine(X, Y, Z);
        public float Length() => (float)Math.Sqrt(LengthSquared());
        public float LengthSquared() => X * X + Y * Y + Z * Z;
        public static float Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        public static Vector3 Normalize(Vector3 v) => v.Length() == 0f ? v : v / v.Length();
        public static float Distance(Vector3 a, Vector3 b) => (a - b).Length();
        public static implicit operator Vector3(Vector3D v) => new Vector3((float)v.X, (float)v.Y, (float)v.Z);
    }

    public partial struct Vector3D
    {
        public static readonly Vector3D One = new Vector3D(1.0, 1.0, 1.0);

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3D operator -(Vector3D a) => new Vector3D(-a.X, -a.Y, -a.Z);
        public static Vector3D operator *(Vector3D a, double s) => new Vector3D(a.X * s, a.Y * s, a.Z * s);
        public static Vector3D operator *(double s, Vector3D a) => a * s;
        public static Vector3D operator /(Vector3D a, double s) => new Vector3D(a.X / s, a.Y / s, a.Z / s);
        public static bool operator ==(Vector3D a, Vector3D b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3D a, Vector3D b) => !(a == b);
        public override bool Equals(object obj) => obj is Vector3D v && v == this;
        public override int GetHashCode() => HashCode.Combine(X, Y, Z);
        public static implicit operator Vector3D(Vector3 v) => new Vector3D(v.X, v.Y, v.Z);
        public static Vector3D operator +(Vector3D a, Vector3 b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Vector3D a, Vector3 b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3D operator +(Vector3 a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Vector3 a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public double Length() => Math.Sqrt(LengthSquared());
        public double LengthSquared() => X * X + Y * Y + Z * Z;
        public static double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        public static Vector3D Cross(Vector3D a, Vector3D b) => new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        public static Vector3D Normalize(Vector3D v) => v.Length() == 0.0 ? v : v / v.Length();
        public static double Distance(Vector3D a, Vector3D b) => (a - b).Length();
        public static double DistanceSquared(Vector3D a, Vector3D b) => (a - b).LengthSquared();

        public static Vector3D Transform(Vector3D v, MatrixD m) => new Vector3D(
            v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31 + m.M41,
            v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32 + m.M42,
            v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33 + m.M43);

        public static Vector3D TransformNormal(Vector3D v, MatrixD m) => new Vector3D(
            v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31,
            v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32,
            v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33);

        public static Vector3D Transform(Vector3D v, Quaternion q) => TransformNormal(v, MatrixD.CreateFromQuaternion(q));
    }

    public partial struct Vector3I : IEquatable<Vector3I>
    {
        public static readonly Vector3I Zero = default;

        public Vector3I(int x, int y, int z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3I operator +(Vector3I a, Vector3I b) => new Vector3I(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3I operator -(Vector3I a, Vector3I b) => new Vector3I(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3I operator *(Vector3I a, int s) => new Vector3I(a.X * s, a.Y * s, a.Z * s);
        public static bool operator ==(Vector3I a, Vector3I b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3I a, Vector3I b) => !(a == b);
        public bool Equals(Vector3I other) => this == other;
        public static implicit operator Vector3D(Vector3I v) => new Vector3D(v.X, v.Y, v.Z);

        public int this[int index]
        {
            get => index == 0 ? X : index == 1 ? Y : Z;
            set
            {
                if (index == 0) X = value;
                else if (index == 1) Y = value;
                else Z = value;
            }
        }
        public override bool Equals(object obj) => obj is Vector3I v && v == this;
        public override int GetHashCode() => HashCode.Combine(X, Y, Z);
    }

    public partial struct Quaternion
    {
        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>The rotation of a matrix's orientation part.</summary>
        public static Quaternion CreateFromRotationMatrix(ref MatrixD m) => CreateFromRotationMatrix(m);

        public static Quaternion CreateFromRotationMatrix(MatrixD m)
        {
            double trace = m.M11 + m.M22 + m.M33;
            Quaternion q;
            if (trace > 0)
            {
                double s = Math.Sqrt(trace + 1.0) * 2;
                q = new Quaternion((float)((m.M23 - m.M32) / s), (float)((m.M31 - m.M13) / s), (float)((m.M12 - m.M21) / s), (float)(0.25 * s));
            }
            else if (m.M11 >= m.M22 && m.M11 >= m.M33)
            {
                double s = Math.Sqrt(1.0 + m.M11 - m.M22 - m.M33) * 2;
                q = new Quaternion((float)(0.25 * s), (float)((m.M12 + m.M21) / s), (float)((m.M13 + m.M31) / s), (float)((m.M23 - m.M32) / s));
            }
            else if (m.M22 > m.M33)
            {
                double s = Math.Sqrt(1.0 + m.M22 - m.M11 - m.M33) * 2;
                q = new Quaternion((float)((m.M21 + m.M12) / s), (float)(0.25 * s), (float)((m.M32 + m.M23) / s), (float)((m.M31 - m.M13) / s));
            }
            else
            {
                double s = Math.Sqrt(1.0 + m.M33 - m.M11 - m.M22) * 2;
                q = new Quaternion((float)((m.M31 + m.M13) / s), (float)((m.M32 + m.M23) / s), (float)(0.25 * s), (float)((m.M12 - m.M21) / s));
            }
            return q;
        }

        /// <summary>The rotation b followed by a (as matrices: b * a).</summary>
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
            a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
            a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
            a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);

        public static Vector3 operator *(Quaternion q, Vector3 v) => (Vector3)Vector3D.Transform(v, q);
    }
}
