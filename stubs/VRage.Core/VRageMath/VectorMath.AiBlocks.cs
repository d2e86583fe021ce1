// Working replacement: the vector, quaternion, matrix and sphere math the AI blocks steer with.
using System;

namespace VRageMath
{
    public static partial class MathHelper
    {
        public static double Clamp(double value, double min, double max) => value < min ? min : value > max ? max : value;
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
