// Engine stand-in: the entities without a parent in a sphere (a grid is in it when one of its blocks is).
using System.Collections.Generic;
using System.Linq;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public static partial class MyEntities
    {
        public static List<MyEntity> GetTopMostEntitiesInSphere(ref BoundingSphereD sphere)
        {
            BoundingSphereD query = sphere;
            bool Inside(Vector3D position) => Vector3D.Distance(position, query.Center) <= query.Radius;
            return GetEntities().Where(e => e.Parent == null && (e is MyCubeGrid grid
                ? grid.GetBlocks().Any(block => Inside(grid.GridIntegerToWorld(block.Position)))
                : Inside(e.PositionComp.GetPosition()))).ToList();
        }
    }
}
