// Engine stand-in: a view model the generated views bind to; plain properties.
using Sandbox.Game.Screens.ViewModels;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Sandbox.Game.Screens.ViewModels.ServicesTerminal
{
    public partial class MyStoredGridsViewModel : MyViewModelBase
    {
        public int AvailablePCU { get; set; }
        public int CurrentPage { get; set; }
        public ICommand DeleteGridCommand { get; set; }
        public ObservableCollection<MyGridStorageItemModel> GridItems { get; set; }
        public bool IsPCUInfoVisible { get; set; }
        public bool IsPagingVisible { get; set; }
        public bool IsUnlimitedPCUVisible { get; set; }
        public int MaxPCU { get; set; }
        public ICommand NextPageCommand { get; set; }
        public ICommand PreviousPageCommand { get; set; }
        public ICommand PullCommand { get; set; }
        public MyGridStorageItemModel SelectedItem { get; set; }
        public ICommand SwitchShareCommand { get; set; }
        public int TotalPages { get; set; }
    }
}
