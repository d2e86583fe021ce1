// Engine stand-in: a view model the generated views bind to; plain properties.
using System.Windows.Input;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Screens.ViewModels;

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

        // The services terminal view model of a block; its tabs each have their view model.
        public MyServicesTerminalViewModel(MyFunctionalBlock block, object gridStorage)
        {
            Block = block;
            GridStorageViewModel = new MyGridStorageViewModel();
            RepairServiceViewModel = new MyRepairServiceViewModel();
            SalvageServiceViewModel = new MySalvageServiceViewModel();
        }

        public MyFunctionalBlock Block { get; }
    }
}
