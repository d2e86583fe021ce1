// Working replacement: the vector, quaternion, matrix, box and sphere math the AI blocks steer and aim with.
using System;

namespace VRageMath
{
    public static partial class MathHelper
    {
        public static double Clamp(double value, double min, double max) => value < min ? min : value > max ? max : value;
        public static double ToRadians(double degrees) => degrees * Math.PI / 180.0;
        public const float PiOver2 = (float)(Math.PI / 2.0);
    }

    public static partial class MathHelperD
    {
        public static double ToRadians(double degrees) => degrees * Math.PI / 180.0;
        public static double ToDegrees(double radians) => radians * 180.0 / Math.PI;
    }

    public partial struct Vector3
    {
        public static readonly Vector3 Up = new Vector3(0f, 1f, 0f);

        /// <summary>Makes this vector unit length and returns the length it had.</summary>
        public float Normalize()
        {
            float length = Length();
            if (length > 0)
                this = this / length;
            return length;
        }

        public Vector3 Normalized() => Normalize(this);

        /// <summary>The angle in radians between two vectors.</summary>
        public static float Angle(Vector3 a, Vector3 b) => (float)Vector3D.Angle(a, b);

        /// <summary>A unit vector perpendicular to the given one.</summary>
        public static Vector3 CalculatePerpendicularVector(Vector3 v)
        {
            Vector3 other = Math.Abs(v.Y) < 0.9f ? Up : new Vector3(1f, 0f, 0f);
            return Normalize(Cross(v, other));
        }
    }

    public partial struct Vector3D
    {
        /// <summary>Makes this vector unit length and returns the length it had.</summary>
        public double Normalize()
        {
            double length = Length();
            if (length > 0)
                this = this / length;
            return length;
        }

        public static bool IsZero(Vector3D v, double epsilon = 1e-6) => Math.Abs(v.X) < epsilon && Math.Abs(v.Y) < epsilon && Math.Abs(v.Z) < epsilon;

        public static readonly Vector3D Left = new Vector3D(-1.0, 0.0, 0.0);

        public static Vector3D Min(Vector3D a, Vector3D b) => new Vector3D(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z));
        public static Vector3D Max(Vector3D a, Vector3D b) => new Vector3D(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z));

        /// <summary>The sum when the first vector is known, as a lifted + gives it (declared so that the mixed Vector3 operators leave no doubt).</summary>
        public static Vector3D? operator +(Vector3D? a, Vector3D b) => a.HasValue ? a.Value + b : null;

        public static bool operator ==(Vector3D a, Vector3 b) => a == (Vector3D)b;
        public static bool operator !=(Vector3D a, Vector3 b) => !(a == b);

        public double Dot(Vector3D other) => Dot(this, other);

        /// <summary>The angle in radians between two vectors.</summary>
        public static double Angle(Vector3D a, Vector3D b) =>
            Math.Acos(MathHelper.Clamp(Dot(a, b) / Math.Sqrt(a.LengthSquared() * b.LengthSquared()), -1.0, 1.0));

        /// <summary>The part of the vector along the other one.</summary>
        public static Vector3D ProjectOnVector(ref Vector3D vector, ref Vector3D onVector) => onVector * (Dot(vector, onVector) / onVector.LengthSquared());

        public static Vector3D Transform(Vector3D v, QuaternionD q) => q * v;
    }

    public partial struct Quaternion
    {
        public static Quaternion CreateFromAxisAngle(Vector3 axis, float angle)
        {
            QuaternionD q = QuaternionD.CreateFromAxisAngle(axis, angle);
            return new Quaternion((float)q.X, (float)q.Y, (float)q.Z, (float)q.W);
        }
    }

    public partial struct QuaternionD
    {
        /// <summary>The vector rotated by the quaternion.</summary>
        public static Vector3D operator *(QuaternionD q, Vector3D v)
        {
            var u = new Vector3D(q.X, q.Y, q.Z);
            Vector3D t = 2 * Vector3D.Cross(u, v);
            return v + q.W * t + Vector3D.Cross(u, t);
        }
    }

    public partial struct MatrixD
    {
        /// <summary>The one of the matrix's six directions closest to the vector.</summary>
        public Base6Directions.Direction GetClosestDirection(Vector3D v)
        {
            Vector3D[] axes = { Forward, Backward, Left, Right, Up, Down };
            int best = 0;
            for (int i = 1; i < axes.Length; i++)
                if (Vector3D.Dot(axes[i], v) > Vector3D.Dot(axes[best], v))
                    best = i;
            return (Base6Directions.Direction)best;
        }

        public static MatrixD CreateFromTransformScale(Quaternion orientation, Vector3D position, Vector3D scale)
        {
            MatrixD m = CreateFromQuaternion(orientation);
            m.Right *= scale.X;
            m.Up *= scale.Y;
            m.Backward *= scale.Z;
            m.Translation = position;
            return m;
        }
    }

    public partial struct BoundingBox
    {
        public float Volume() => (Max.X - Min.X) * (Max.Y - Min.Y) * (Max.Z - Min.Z);
    }

    public partial struct Color
    {
        public static Color Coral => new Color(255, 127, 80);
        public static Color Cyan => new Color(0, 255, 255);

        public Color(float r, float g, float b) : this((int)(r * 255f + 0.5f), (int)(g * 255f + 0.5f), (int)(b * 255f + 0.5f)) { }

        public static Color operator *(Color color, float scale) => new Color((int)(color.R * scale), (int)(color.G * scale), (int)(color.B * scale), (int)(color.A * scale));
    }

    public partial struct BoundingBoxD
    {
        public BoundingBoxD Include(BoundingBoxD box) =>
            this = new BoundingBoxD(Vector3D.Min(Min, box.Min), Vector3D.Max(Max, box.Max));

        /// <summary>Whether the line meets the box, and how far along the line (from its start) it enters it.</summary>
        public bool Intersects(ref LineD line, out double distance)
        {
            Vector3D direction = line.To - line.From;
            double length = direction.Length(), enter = 0, exit = length;
            distance = 0;
            if (length == 0)
                return Contains(line.From) == ContainmentType.Contains;
            direction /= length;
            double[] from = { line.From.X, line.From.Y, line.From.Z }, dir = { direction.X, direction.Y, direction.Z }, min = { Min.X, Min.Y, Min.Z }, max = { Max.X, Max.Y, Max.Z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-12)
                {
                    if (from[i] < min[i] || from[i] > max[i])
                        return false;
                    continue;
                }
                double t1 = (min[i] - from[i]) / dir[i], t2 = (max[i] - from[i]) / dir[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            distance = enter;
            return enter <= exit;
        }
    }

    public partial struct BoundingSphereD
    {
        /// <summary>The point of the sphere's surface at the uniform coordinates u and v in [0, 1].</summary>
        public Vector3D RandomToUniformPointOnSphere(double u, double v)
        {
            double theta = 2 * Math.PI * u, z = 2 * v - 1, r = Math.Sqrt(1 - z * z);
            return Center + new Vector3D(r * Math.Cos(theta), r * Math.Sin(theta), z) * Radius;
        }
    }
}
