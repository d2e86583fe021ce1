// Engine stand-in: a grid's blocks with inventories, its PCU, and whether grids are one construct (offline no grids are joined).
using System.Collections.Generic;
using System.Linq;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid
    {
        public IEnumerable<MyCubeBlock> Inventories => GetFatBlocks().Where(block => block.InventoryCount > 0).ToList();

        public int BlocksPCU => m_cubeBlocks.Sum(block => block.BlockDefinition?.PCU ?? 1);

        public bool IsSameConstructAs(MyCubeGrid other) => other == this;
    }

    public partial class MyGridGroups
    {
        public List<MyCubeGrid> GetGroupNodes(MyCubeGrid node) => new List<MyCubeGrid> { node };
    }
}
