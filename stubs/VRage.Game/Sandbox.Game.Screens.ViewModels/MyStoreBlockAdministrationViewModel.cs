// Engine stand-in: a view model the generated views bind to; plain properties.
using EmptyKeys.UserInterface;
using EmptyKeys.UserInterface.Controls;
using EmptyKeys.UserInterface.Media.Imaging;
using Sandbox.Game.Screens.Models;
using System.Collections.ObjectModel;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyStoreBlockAdministrationViewModel : MyViewModelBase
    {
        public BitmapImage CurrencyIcon { get; set; }
        public ObservableCollection<ListBoxItem> GasTanks { get; set; }
        public bool IsCreateOfferEnabled { get; set; }
        public bool IsCreateOrderEnabled { get; set; }
        public Visibility IsGasItemSelected { get; set; }
        public bool IsTabNewOrderVisible { get; set; }
        public float OfferAmount { get; set; }
        public ObservableCollection<MyOrderItemModel> OfferItems { get; set; }
        public float OfferPricePerUnit { get; set; }
        public float OrderAmount { get; set; }
        public ObservableCollection<MyOrderItemModel> OrderItems { get; set; }
        public float OrderPricePerUnit { get; set; }
        public float OrderPricePerUnitMaximum { get; set; }
        public ListBoxItem SelectedGasTank { get; set; }
        public MyOrderItemModel SelectedOfferItem { get; set; }
        public MyOrderItemModel SelectedOrderItem { get; set; }
        public MyStoreItemModel SelectedStoreItem { get; set; }
        public ObservableCollection<MyStoreItemModel> StoreItems { get; set; }
    }
}
