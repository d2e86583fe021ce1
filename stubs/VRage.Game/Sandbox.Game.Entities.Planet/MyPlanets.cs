// Engine stand-in: the planets of the session (the planet entities).
using System;
using System.Collections.Generic;
using System.Linq;
using VRageMath;

namespace Sandbox.Game.Entities.Planet
{
    public partial class MyPlanets
    {
        public static List<MyPlanet> GetPlanets() => MyEntities.GetEntities().OfType<MyPlanet>().ToList();

        // Points above the surface of the planet closest to a centre (a sphere), the first one the check accepts: around the centre between the
        // ranges, turned about the planet's up from the direction of the given position, or straight against the gravity; each lifted to the
        // minimal height. The planet closest to a point, and the point's height above its surface.
        public static MyPlanets Static { get; } = new MyPlanets();

        public Vector3D? GetPointOnPlanetAboveSurfaceInSphere(Vector3D position, Vector3D center, float minRange, float maxRange, float minAngle, bool randomAngle,
            int angleSteps, int rangeSteps, float angle, float minHeightAboveTerrain, int maxAttempts, Func<Vector3D, bool> testPlaceInSpaceCheck)
        {
            MyPlanet planet = GetClosestPlanet(center);
            if (planet == null)
                return null;
            Vector3D up = Vector3D.Normalize(center - planet.PositionComp.GetPosition());
            Vector3D outward = position - center - Vector3D.Dot(position - center, up) * up;
            outward = outward.LengthSquared() > 0 ? Vector3D.Normalize(outward) : Vector3D.CalculatePerpendicularVector(up);
            rangeSteps = Math.Max(1, rangeSteps);
            angleSteps = Math.Max(1, angleSteps);
            var points = from range in Enumerable.Range(0, rangeSteps)
                         from turn in Enumerable.Range(0, angleSteps)
                         select center + Vector3D.Transform(outward, QuaternionD.CreateFromAxisAngle(up, angle + turn * 2 * Math.PI / angleSteps)) * (minRange + (maxRange - minRange) * (range + 0.5) / rangeSteps);
            return FirstAccepted(planet, points.Take(maxAttempts), minHeightAboveTerrain, testPlaceInSpaceCheck);
        }

        public float GetHeightFromSurface(Vector3D position) => GetClosestPlanet(position)?.GetHeightFromSurface(position) ?? float.MaxValue;

        public MyPlanet GetClosestPlanet(Vector3D position) => MyGamePruningStructure.GetClosestPlanet(position);

        public Vector3D? GetAnyOnPlanetAboveSurface(Vector3 gravity, Vector3D center, float minRange, float maxRange, float minHeightAboveTerrain = 0, Func<Vector3D, bool> testPlaceInSpaceCheck = null)
        {
            MyPlanet planet = GetClosestPlanet(center);
            return planet == null ? null : FirstAccepted(planet, Enumerable.Range(0, 10).Select(i => center - Vector3D.Normalize(gravity) * (minRange + (maxRange - minRange) * i / 9.0)),
                minHeightAboveTerrain, testPlaceInSpaceCheck);
        }

        private static Vector3D? FirstAccepted(MyPlanet planet, IEnumerable<Vector3D> points, float minHeight, Func<Vector3D, bool> check)
        {
            Vector3D centre = planet.PositionComp.GetPosition();
            foreach (Vector3D point in points)
            {
                Vector3D lifted = planet.GetHeightFromSurface(point) >= minHeight ? point : centre + Vector3D.Normalize(point - centre) * (planet.MaximumRadius + minHeight);
                if (check?.Invoke(lifted) ?? true)
                    return lifted;
            }
            return null;
        }
    }
}
