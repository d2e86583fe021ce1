// Engine stand-in: the plant management view model of a character's inventory and a farm plot.
using Sandbox.Game;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyPlantManagementViewModel
    {
        public MyPlantManagementViewModel(MyInventory inventory, IMyFarmPlotLogicViewModel farmPlotLogic)
        {
            Inventory = inventory;
            FarmPlotLogic = farmPlotLogic;
        }

        public MyInventory Inventory { get; }

        public IMyFarmPlotLogicViewModel FarmPlotLogic { get; }
    }
}
