// Working replacement: a ray in double precision and its distance to a sphere.
using System;

namespace VRageMath
{
    public partial struct RayD
    {
        public Vector3D Position;
        public Vector3D Direction;

        public RayD(Vector3D position, Vector3D direction)
        {
            Position = position;
            Direction = direction;
        }

        /// <summary>The distance along the ray to where it enters the sphere (0 from inside), or null when it misses.</summary>
        public double? Intersects(BoundingSphereD sphere)
        {
            Vector3D toCenter = sphere.Center - Position;
            double distanceSquared = toCenter.LengthSquared();
            double radiusSquared = sphere.Radius * sphere.Radius;
            if (distanceSquared <= radiusSquared)
                return 0.0;
            double along = Vector3D.Dot(toCenter, Direction) / Direction.Length();
            if (along < 0)
                return null;
            double offSquared = distanceSquared - along * along;
            if (offSquared > radiusSquared)
                return null;
            return along - Math.Sqrt(radiusSquared - offSquared);
        }
    }
}
