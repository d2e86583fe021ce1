// Engine stand-in: the top-level entities whose position lies in a sphere, searched among all entities (see MyGamePruningStructure).
using System.Collections.Generic;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public static partial class MyGamePruningStructure
    {
        public static void GetAllTopMostEntitiesInSphere(ref BoundingSphereD sphere, List<MyEntity> result, MyEntityQueryType qtype = MyEntityQueryType.Both)
        {
            foreach (MyEntity entity in MyEntities.GetEntities())
            {
                if (entity.Parent == null && !entity.Closed && Vector3D.DistanceSquared(entity.PositionComp.GetPosition(), sphere.Center) <= sphere.Radius * sphere.Radius)
                    result.Add(entity);
            }
        }
    }
}
