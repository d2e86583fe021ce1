// Engine stand-in: whether a sphere of space is free, skipping the entities a test ignores, and the entities in a box (see MyEntities).
using System;
using System.Collections.Generic;
using System.Linq;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public static partial class MyEntities
    {
        public static Vector3D? TestPlaceInSpace(Vector3D basePos, float radius, Func<VRage.ModAPI.IMyEntity, bool> ignore = null, bool ignoreVoxels = false) =>
            m_entities.Values.Any(e => !e.Closed && ignore?.Invoke(e) != true && Vector3D.DistanceSquared(e.PositionComp.GetPosition(), basePos) < radius * radius) ? null : basePos;

        public static void GetTopMostEntitiesInBox(ref BoundingBoxD box, List<MyEntity> result, MyEntityQueryType type = MyEntityQueryType.Both) =>
            MyGamePruningStructure.GetTopMostEntitiesInBox(ref box, result, type);
    }
}
