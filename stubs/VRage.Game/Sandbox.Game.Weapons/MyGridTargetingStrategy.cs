// Engine stand-in: how a grid relates to the searching owners (offline: its blocks' owners; none is neutral, another is an enemy), and its blocks in a sphere.
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.Entities;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Weapons
{
    public partial class MyGridTargetingStrategy
    {
        public MyGridTargetingRelationFiltering ProcessGrid(MyCubeGrid grid, List<long> owners)
        {
            var relations = MyGridTargetingRelationFiltering.None;
            foreach (MyCubeBlock block in grid.GetFatBlocks())
            {
                if (block.OwnerId == 0)
                    relations |= MyGridTargetingRelationFiltering.Neutral;
                else if (!owners.Contains(block.OwnerId))
                    relations |= MyGridTargetingRelationFiltering.Enemy;
            }
            return relations;
        }

        public void GetBlocks(MyCubeGrid grid, ref BoundingSphereD sphere, List<MyEntity> result, bool onlyFunctional)
        {
            foreach (MyCubeBlock block in grid.GetFatBlocks())
            {
                if (Vector3D.DistanceSquared(block.PositionComp.GetPosition(), sphere.Center) <= sphere.Radius * sphere.Radius)
                    result.Add(block);
            }
        }
    }
}
