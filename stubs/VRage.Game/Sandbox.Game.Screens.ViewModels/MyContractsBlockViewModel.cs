// Engine stand-in: a view model the generated views bind to; plain properties.
using Sandbox.Game.Screens.Models;
using System.Collections.ObjectModel;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyContractsBlockViewModel : MyViewModelBase
    {
        public MyContractsBlockActiveViewModel ActiveViewModel { get; set; }
        public ObservableCollection<MyContractModel> AvailableContracts { get; set; }
        public int FilterTargetIndex { get; set; }
        public ObservableCollection<MyContractTypeFilterItemModel> FilterTargets { get; set; }
        public bool IsAcceptEnabled { get; set; }
        public bool IsAdministrationVisible { get; set; }
        public MyContractModel SelectedAvailableContract { get; set; }
        public MyContractTypeFilterItemModel SelectedFilterTarget { get; set; }
        public bool ShowNextUpdateTimer { get; set; }
    }
}
