// Engine stand-in: a view model the generated views bind to; plain properties.
using EmptyKeys.UserInterface.Media.Imaging;
using Sandbox.Game.Screens.Models;
using System.Collections.ObjectModel;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyPlayerTradeViewModel : MyViewModelBase
    {
        public BitmapImage CurrencyIcon { get; set; }
        public ObservableCollection<MyInventoryItemModel> InventoryItems { get; set; }
        public bool IsAcceptEnabled { get; set; }
        public bool IsAcceptVisible { get; set; }
        public bool IsCancelVisible { get; set; }
        public bool IsSubmitOfferEnabled { get; set; }
        public float LocalPlayerOfferCurrencyMaximum { get; set; }
        public ObservableCollection<MyInventoryItemModel> LocalPlayerOfferItems { get; set; }
        public float LocalPlayerOfferPcu { get; set; }
        public ObservableCollection<MyInventoryItemModel> OtherPlayerOfferItems { get; set; }
        public MyInventoryItemModel SelectedInventoryItem { get; set; }
        public MyInventoryItemModel SelectedOfferItem { get; set; }
    }
}
