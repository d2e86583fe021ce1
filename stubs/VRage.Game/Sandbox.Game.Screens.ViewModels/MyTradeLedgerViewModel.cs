// Engine stand-in: a view model the generated views bind to; plain properties.
using System.Windows.Input;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyTradeLedgerViewModel : MyViewModelBase
    {
        public MyContractsActiveViewModel ActiveContractsViewModel { get; set; }
        public ICommand ExitCommand { get; set; }
        public MyMarketWatchViewModel MarketWatchViewModel { get; set; }
        public int SelectedTabIndex { get; set; }
        public string TabControlLeftHelpText { get; set; }
        public string TabControlRightHelpText { get; set; }
    }
}
