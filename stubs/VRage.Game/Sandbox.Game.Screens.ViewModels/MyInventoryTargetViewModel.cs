// Engine stand-in: a view model the generated views bind to; plain properties.
using EmptyKeys.UserInterface.Media.Imaging;
using Sandbox.Game.Screens.Models;
using System.Collections.ObjectModel;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyInventoryTargetViewModel : MyViewModelBase
    {
        public float BalanceChangeValue { get; set; }
        public BitmapImage CurrencyIcon { get; set; }
        public ObservableCollection<MyInventoryTargetModel> Inventories { get; set; }
        public ObservableCollection<MyInventoryItemModel> InventoryItems { get; set; }
        public int SelectedInventoryIndex { get; set; }
        public bool ShowNextUpdateTimer { get; set; }
    }
}
