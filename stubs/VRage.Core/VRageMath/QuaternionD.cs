// Working replacement: a rotation as a double-precision quaternion.
using System;

namespace VRageMath
{
    public partial struct QuaternionD
    {
        public double X, Y, Z, W;

        public QuaternionD(double x, double y, double z, double w)
        {
            X = x; Y = y; Z = z; W = w;
        }

        public static QuaternionD CreateFromAxisAngle(Vector3D axis, double angle)
        {
            double s = Math.Sin(angle / 2);
            axis = Vector3D.Normalize(axis);
            return new QuaternionD(axis.X * s, axis.Y * s, axis.Z * s, Math.Cos(angle / 2));
        }

        /// <summary>The rotation that turns Forward (-Z) and Up (+Y) onto the given directions.</summary>
        public static QuaternionD CreateFromForwardUp(Vector3D forward, Vector3D up)
        {
            Quaternion q = Quaternion.CreateFromRotationMatrix(MatrixD.CreateWorld(Vector3D.Zero, (Vector3)forward, (Vector3)up));
            return new QuaternionD(q.X, q.Y, q.Z, q.W);
        }
    }
}
