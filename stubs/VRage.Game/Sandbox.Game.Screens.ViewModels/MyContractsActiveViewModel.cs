// Engine stand-in: a view model the generated views bind to; plain properties.
using Sandbox.Game.Screens.Models;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyContractsActiveViewModel : MyViewModelBase
    {
        public ICommand AbandonCommand { get; set; }
        public string AbandonHelpText { get; set; }
        public ObservableCollection<MyContractModel> ActiveContracts { get; set; }
        public string BackHelpText { get; set; }
        public bool IsAbandonEnabled { get; set; }
        public bool IsNoActiveContractVisible { get; set; }
        public ICommand RefreshActiveCommand { get; set; }
        public string RefreshHelpText { get; set; }
        public MyContractModel SelectedActiveContract { get; set; }
        public int SelectedActiveContractIndex { get; set; }
    }
}
