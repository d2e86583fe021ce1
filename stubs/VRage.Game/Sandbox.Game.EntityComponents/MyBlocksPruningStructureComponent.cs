// Engine stand-in: a grid's index of its blocks; a query finds the components of the blocks in a sphere given in grid coordinates.
using System.Collections.Generic;
using Sandbox.Game.Entities;
using VRage.Game.Components;
using VRageMath;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyBlocksPruningStructureComponent : MyEntityComponentBase
    {
        public void Query<T>(BoundingSphereD sphereOnGrid, List<T> result) where T : class
        {
            if (!(Entity is MyCubeGrid grid))
                return;
            foreach (MyCubeBlock block in grid.GetFatBlocks())
            {
                Vector3D position = new Vector3D(block.Position.X, block.Position.Y, block.Position.Z) * grid.GridSize;
                if (Vector3D.Distance(position, sphereOnGrid.Center) > sphereOnGrid.Radius)
                    continue;
                foreach (MyComponentBase component in block.Components.GetComponents())
                {
                    if (component is T item)
                        result.Add(item);
                }
            }
        }
    }
}
