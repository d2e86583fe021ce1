// Working replacement: axis projections, signs, scaling, rotations, perpendiculars and text of vectors.
using System;

namespace VRageMath
{
    public partial struct Vector3
    {
        /// <summary>The vector with only its largest component (by magnitude) kept.</summary>
        public static Vector3 DominantAxisProjection(Vector3 value)
        {
            float x = Math.Abs(value.X), y = Math.Abs(value.Y), z = Math.Abs(value.Z);
            if (x >= y && x >= z)
                return new Vector3(value.X, 0f, 0f);
            return y >= z ? new Vector3(0f, value.Y, 0f) : new Vector3(0f, 0f, value.Z);
        }

        public static Vector3 DominantAxisProjection(Vector3D value) => DominantAxisProjection((Vector3)value);

        public static Vector3 Sign(Vector3 value) => new Vector3(Math.Sign(value.X), Math.Sign(value.Y), Math.Sign(value.Z));
    }

    public partial struct Vector3I
    {
        public static Vector3 operator *(Vector3I value, float scale) => new Vector3(value.X * scale, value.Y * scale, value.Z * scale);
    }

    public partial struct Vector3D
    {
        /// <summary>The vector turned by the rotation part of the matrix.</summary>
        public static Vector3D Rotate(Vector3D vector, MatrixD matrix) => TransformNormal(vector, matrix);

        public string ToString(string format) => $"X:{X.ToString(format)} Y:{Y.ToString(format)} Z:{Z.ToString(format)}";

        /// <summary>A unit vector at right angles to the given one.</summary>
        public static Vector3D CalculatePerpendicularVector(Vector3D v)
        {
            Vector3D other = Math.Abs(v.X) < Math.Abs(v.Y) ? new Vector3D(1, 0, 0) : new Vector3D(0, 1, 0);
            return Normalize(Cross(v, other));
        }
    }
}
