// Working replacement: directions, adding a number to each coordinate, the zero quaternion, yaw-pitch-roll rotation and double-precision angles.
using System;

namespace VRageMath
{
    public partial struct Vector3
    {
        public static Vector3D operator *(Vector3 a, double s) => new Vector3D(a.X * s, a.Y * s, a.Z * s);
    }

    public partial struct Vector3D
    {
        public static readonly Vector3D Up = new Vector3D(0.0, 1.0, 0.0);
        public static readonly Vector3D Forward = new Vector3D(0.0, 0.0, -1.0);

        public Vector3D Normalized() => Normalize(this);

        public static Vector3D operator +(Vector3D a, double s) => new Vector3D(a.X + s, a.Y + s, a.Z + s);
        public static Vector3D operator -(Vector3D a, double s) => new Vector3D(a.X - s, a.Y - s, a.Z - s);
    }

    public partial struct Quaternion
    {
        public static readonly Quaternion Zero = new Quaternion(0f, 0f, 0f, 0f);

        public Vector3 Up => this * new Vector3(0f, 1f, 0f);

        public static bool operator ==(Quaternion a, Quaternion b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z && a.W == b.W;
        public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
        public override bool Equals(object obj) => obj is Quaternion q && q == this;
        public override int GetHashCode() => HashCode.Combine(X, Y, Z, W);

        public static Quaternion CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            double sr = Math.Sin(roll * 0.5), cr = Math.Cos(roll * 0.5);
            double sp = Math.Sin(pitch * 0.5), cp = Math.Cos(pitch * 0.5);
            double sy = Math.Sin(yaw * 0.5), cy = Math.Cos(yaw * 0.5);
            return new Quaternion((float)(cy * sp * cr + sy * cp * sr), (float)(sy * cp * cr - cy * sp * sr), (float)(cy * cp * sr - sy * sp * cr), (float)(cy * cp * cr + sy * sp * sr));
        }
    }

    public partial struct MatrixD
    {
        public static MatrixD CreateFromYawPitchRoll(double yaw, double pitch, double roll) => CreateFromQuaternion(Quaternion.CreateFromYawPitchRoll((float)yaw, (float)pitch, (float)roll));
    }

    public static partial class MathHelperD
    {
        public const double TwoPi = Math.PI * 2.0;
        public const double PiOver2 = Math.PI / 2.0;
        public const double PiOver4 = Math.PI / 4.0;
    }
}
