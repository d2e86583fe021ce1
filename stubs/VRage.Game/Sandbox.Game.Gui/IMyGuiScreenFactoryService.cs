// Engine stand-in: opens the screen of a view model; the flag tells whether a screen it tracks is open.
using Sandbox.Game.Screens.ViewModels;

namespace Sandbox.Game.Gui
{
    public partial interface IMyGuiScreenFactoryService
    {
        bool IsAnyScreenOpen { get; set; }

        void CreateScreen(MyViewModelBase viewModel);
    }
}
