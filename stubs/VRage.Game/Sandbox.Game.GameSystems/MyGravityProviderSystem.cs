// Engine stand-in: the natural gravity of the world: each planet with a gravity provider pulls toward its centre within its gravity limit,
// 1 g at its surface and less with the square of the distance beyond it.
using System;
using System.Linq;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Planet;
using VRageMath;

namespace Sandbox.Game.GameSystems
{
    public partial class MyGravityProviderSystem
    {
        public static bool IsPositionInNaturalGravity(Vector3D position, double sphereSize = 0) =>
            MyPlanets.GetPlanets().Any(planet => Vector3D.Distance(planet.PositionComp.GetPosition(), position) - sphereSize <= GravityLimit(planet));

        public static Vector3 CalculateNaturalGravityInPoint(Vector3D point)
        {
            Vector3D gravity = Vector3D.Zero;
            foreach (MyPlanet planet in MyPlanets.GetPlanets())
            {
                Vector3D toCentre = planet.PositionComp.GetPosition() - point;
                double distance = toCentre.Length();
                if (distance > 0 && distance <= GravityLimit(planet))
                    gravity += toCentre / distance * 9.81 * Math.Min(1, planet.MaximumRadius * planet.MaximumRadius / (distance * distance));
            }
            return gravity;
        }

        /// <summary>How far from its centre a planet pulls (not at all without a gravity provider).</summary>
        private static double GravityLimit(MyPlanet planet) => planet.Components.Get<MyGravityProviderComponent>()?.GravityLimit ?? double.NegativeInfinity;
    }
}
