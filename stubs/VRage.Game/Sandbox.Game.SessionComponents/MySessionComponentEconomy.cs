// Engine stand-in: the economy: the minimum price of each item (0 unless set) and of a grid (the sum over its blocks).
using System.Collections.Generic;
using System.Linq;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using VRage.Game;
using VRage.Game.Components;

namespace Sandbox.Game.SessionComponents
{
    public partial class MySessionComponentEconomy : MySessionComponentBase
    {
        public MySessionComponentEconomyDefinition EconomyDefinition { get; set; } = new MySessionComponentEconomyDefinition();

        public Dictionary<MyDefinitionId, int> MinimumItemPrices { get; } = new Dictionary<MyDefinitionId, int>();

        public int GetMinimumItemPrice(MyDefinitionId itemId) => MinimumItemPrices.TryGetValue(itemId, out int price) ? price : 0;

        public long GetGridMinimalPrice(MyCubeGrid grid, out bool hasInventory, out int totalBlocks)
        {
            totalBlocks = grid.CubeBlocks.Count;
            hasInventory = grid.GetFatBlocks().Any(block => block.InventoryCount > 0);
            return grid.CubeBlocks.Sum(block => (long)GetMinimumItemPrice(block.BlockDefinition?.Id ?? default));
        }
    }
}
