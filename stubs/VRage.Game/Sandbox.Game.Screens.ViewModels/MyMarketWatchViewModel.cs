// Engine stand-in: a view model the generated views bind to; plain properties.
using Sandbox.Game.Screens.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyMarketWatchViewModel : MyViewModelBase
    {
        public string BackHelpText { get; set; }
        public ICommand ClearSearchText { get; set; }
        public ICommand CopyToClipboardCommand { get; set; }
        public string CopyToClipboardHelpText { get; set; }
        public ICommand CreateGPSMarkerCommand { get; set; }
        public string CreateGpsMarkerHelpText { get; set; }
        public ICommand ExitCommand { get; set; }
        public bool IsItemSelected { get; set; }
        public bool IsPlayerStoresSearchEnabled { get; set; }
        public bool IsSearchButtonEnabled { get; set; }
        public bool IsSearchHelpVisible { get; set; }
        public bool IsSearchLabelVisible { get; set; }
        public bool IsSearchMessageVisible { get; set; }
        public bool IsSearching { get; set; }
        public string ListedItem { get; set; }
        public List<string> ListingTypes { get; set; }
        public string NextUpdateTimer { get; set; }
        public ICommand ResetCommand { get; set; }
        public ICommand SearchCommand { get; set; }
        public string SearchHelpText { get; set; }
        public List<string> SearchMessageLines { get; set; }
        public ObservableCollection<MyMarketWatchItemModel> SearchResults { get; set; }
        public string SearchText { get; set; }
        public int SelectedListingTypesIndex { get; set; }
        public MyMarketWatchItemModel SelectedMarketItem { get; set; }
        public MyOrderItemModel SelectedStoreItem { get; set; }
        public bool ShowNextUpdateTimer { get; set; }
        public string SortModeText { get; set; }
        public ICommand SortResultCommand { get; set; }
        public ObservableCollection<MyOrderItemModel> StoreItems { get; set; }
        public ICommand SwitchSortCommand { get; set; }
    }
}
