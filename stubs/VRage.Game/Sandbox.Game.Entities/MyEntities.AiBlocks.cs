// Engine stand-in: whether a sphere of space is free, skipping the entities a test ignores (see MyEntities).
using System;
using System.Linq;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public static partial class MyEntities
    {
        public static Vector3D? TestPlaceInSpace(Vector3D basePos, float radius, Func<MyEntity, bool> ignore, bool ignoreVoxels) =>
            m_entities.Values.Any(e => !e.Closed && !ignore(e) && Vector3D.DistanceSquared(e.PositionComp.GetPosition(), basePos) < radius * radius) ? null : basePos;
    }
}
