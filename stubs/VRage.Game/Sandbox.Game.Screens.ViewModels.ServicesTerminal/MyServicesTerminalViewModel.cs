// Engine stand-in: a view model the generated views bind to; plain properties.
using Sandbox.Game.Screens.ViewModels;
using System.Windows.Input;

namespace Sandbox.Game.Screens.ViewModels.ServicesTerminal
{
    public partial class MyServicesTerminalViewModel : MyViewModelBase
    {
        public ICommand ExitCommand { get; set; }
        public bool GridStorageEnabled { get; set; }
        public ICommand GridStorageTabsCommand { get; set; }
        public MyGridStorageViewModel GridStorageViewModel { get; set; }
        public MyRepairServiceViewModel RepairServiceViewModel { get; set; }
        public MySalvageServiceViewModel SalvageServiceViewModel { get; set; }
        public string TabControlLeftHelpText { get; set; }
        public string TabControlRightHelpText { get; set; }
    }
}
