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

        // The planet closest to a point and the point's height above its surface; no point above a surface is picked here.
        public static MyPlanets Static { get; } = new MyPlanets();

        public Vector3D? GetPointOnPlanetAboveSurfaceInSphere(Vector3D position, Vector3D center, float minRange, float maxRange, float minAngle, bool randomAngle,
            int angleSteps, int rangeSteps, float angle, float minHeightAboveTerrain, int maxAttempts, Func<Vector3D, bool> testPlaceInSpaceCheck) => null;

        public float GetHeightFromSurface(Vector3D position) => GetClosestPlanet(position)?.GetHeightFromSurface(position) ?? float.MaxValue;

        public MyPlanet GetClosestPlanet(Vector3D position) => MyGamePruningStructure.GetClosestPlanet(position);

        public Vector3D? GetAnyOnPlanetAboveSurface(Vector3 gravity, Vector3D center, float minRange, float maxRange, float minHeightAboveTerrain = 0, Func<Vector3D, bool> testPlaceInSpaceCheck = null) => null;
    }
}
