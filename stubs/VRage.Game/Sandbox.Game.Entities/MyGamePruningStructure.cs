// Engine stand-in: the world's spatial index; the closest planet is searched among the entities.
using System.Linq;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public static partial class MyGamePruningStructure
    {
        public static MyPlanet GetClosestPlanet(Vector3D position) => MyEntities.GetEntities().OfType<MyPlanet>().OrderBy(p => Vector3D.DistanceSquared(p.PositionComp.GetPosition(), position)).FirstOrDefault();
    }
}
