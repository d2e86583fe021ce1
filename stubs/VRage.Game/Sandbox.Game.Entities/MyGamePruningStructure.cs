// Engine stand-in: the world's spatial index; the closest planet is searched among the entities.
using System.Collections.Generic;
using System.Linq;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public static partial class MyGamePruningStructure
    {
        public static MyPlanet GetClosestPlanet(Vector3D position) => MyEntities.GetEntities().OfType<MyPlanet>().OrderBy(p => Vector3D.DistanceSquared(p.PositionComp.GetPosition(), position)).FirstOrDefault();

        // The top-level entities whose position lies in a sphere, searched among all entities; one marked for close is no longer found.
        public static void GetAllTopMostEntitiesInSphere(ref BoundingSphereD sphere, List<MyEntity> result, MyEntityQueryType qtype = MyEntityQueryType.Both)
        {
            foreach (MyEntity entity in MyEntities.GetEntities())
            {
                if (entity.Parent == null && !entity.MarkedForClose && Vector3D.DistanceSquared(entity.PositionComp.GetPosition(), sphere.Center) <= sphere.Radius * sphere.Radius)
                    result.Add(entity);
            }
        }

        // The voxel maps a ray passes through; voxels have no shape here, so there are none.
        public static void GetVoxelMapsOverlappingRay(ref LineD ray, List<MyLineSegmentOverlapResult<MyVoxelBase>> result) { }
    }
}
