// Engine stand-in: a view model the generated views bind to; plain properties.
using System.Collections.ObjectModel;
using System.Windows.Input;
using EmptyKeys.UserInterface.Media;
using Sandbox.Game;
using Sandbox.Game.Screens.Models;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyPlantManagementViewModel : MyViewModelBase
    {
        public string BackHelpText { get; set; }
        public bool CanPlant { get; set; }
        public Brush CauseOfDeathColor { get; set; }
        public string CauseOfDeathText { get; set; }
        public string CropInfoBody { get; set; }
        public string CurrentInventoryVolume { get; set; }
        public ICommand ExitCommand { get; set; }
        public ICommand HarvestCommand { get; set; }
        public string HarvestHelpText { get; set; }
        public ObservableCollection<MyInventoryItemModel> InventoryItems { get; set; }
        public bool IsCauseOfDeathVisible { get; set; }
        public bool IsPlantPlanted { get; set; }
        public string MaxInventoryVolume { get; set; }
        public ICommand PlantCommand { get; set; }
        public string PlantHelpText { get; set; }
        public ICommand RefreshCommand { get; set; }
        public string RefreshHelpText { get; set; }
        public string SelectItemHelpText { get; set; }
        public MyInventoryItemModel SelectedInventoryItem { get; set; }

        // The plant management view model of a character's inventory and a farm plot.
        public MyPlantManagementViewModel(MyInventory inventory, IMyFarmPlotLogicViewModel farmPlotLogic)
        {
            Inventory = inventory;
            FarmPlotLogic = farmPlotLogic;
        }

        public MyInventory Inventory { get; }

        public IMyFarmPlotLogicViewModel FarmPlotLogic { get; }
    }
}
