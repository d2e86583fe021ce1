// Engine stand-in: the top-level entities whose box (or position, without a box) meets a box, searched among all entities (not those marked for close).
using System.Collections.Generic;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public enum MyEntityQueryType : byte
    {
        Static = 1,
        Dynamic = 2,
        Both = 3
    }

    public static partial class MyGamePruningStructure
    {
        public static void GetTopMostEntitiesInBox(ref BoundingBoxD box, List<MyEntity> result, MyEntityQueryType qtype = MyEntityQueryType.Both)
        {
            foreach (MyEntity entity in MyEntities.GetEntities())
            {
                BoundingBoxD aabb = entity.PositionComp.WorldAABB;
                if (aabb.Min == aabb.Max)
                    aabb = new BoundingBoxD(entity.PositionComp.GetPosition(), entity.PositionComp.GetPosition());
                if (entity.Parent == null && !entity.MarkedForClose && aabb.Min.X <= box.Max.X && aabb.Max.X >= box.Min.X && aabb.Min.Y <= box.Max.Y && aabb.Max.Y >= box.Min.Y && aabb.Min.Z <= box.Max.Z && aabb.Max.Z >= box.Min.Z)
                    result.Add(entity);
            }
        }
    }
}
