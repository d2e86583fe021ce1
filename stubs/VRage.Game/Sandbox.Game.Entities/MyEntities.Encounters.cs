// Engine stand-in: whether a place in space is free (no entity within the radius).
using System.Linq;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public static partial class MyEntities
    {
        public static Vector3D? TestPlaceInSpace(Vector3D basePos, float radius) =>
            m_entities.Values.Any(e => !e.Closed && Vector3D.DistanceSquared(e.PositionComp.GetPosition(), basePos) < radius * radius) ? null : basePos;
    }
}
