// Engine stand-in: the services terminal view model of a block; its tabs each have their view model.
using Sandbox.Game.Entities.Cube;

namespace Sandbox.Game.Screens.ViewModels.ServicesTerminal
{
    public partial class MyServicesTerminalViewModel
    {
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
