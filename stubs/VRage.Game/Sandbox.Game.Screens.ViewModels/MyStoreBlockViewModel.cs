// Engine stand-in: a view model the generated views bind to; plain properties.
using Sandbox.Game.Screens.Models;
using System.Collections.ObjectModel;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyStoreBlockViewModel : MyViewModelBase
    {
        public float AmountToBuy { get; set; }
        public float AmountToBuyMaximum { get; set; }
        public float AmountToSell { get; set; }
        public bool IsAdministrationVisible { get; set; }
        public bool IsBuyTabVisible { get; set; }
        public bool IsPreviewEnabled { get; set; }
        public bool IsSellTabVisible { get; set; }
        public MyMarketWatchViewModel MarketWatchViewModel { get; set; }
        public ObservableCollection<MyStoreItemModel> OfferedItems { get; set; }
        public ObservableCollection<MyStoreItemModel> OrderedItems { get; set; }
        public MyStoreItemModel SelectedOfferItem { get; set; }
        public MyStoreItemModel SelectedOrderItem { get; set; }
    }
}
