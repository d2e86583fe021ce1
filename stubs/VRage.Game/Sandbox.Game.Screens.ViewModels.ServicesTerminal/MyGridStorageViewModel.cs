// Engine stand-in: a view model the generated views bind to; plain properties.
using Sandbox.Game.Screens.ViewModels;
using System.Windows.Input;

namespace Sandbox.Game.Screens.ViewModels.ServicesTerminal
{
    public partial class MyGridStorageViewModel : MyViewModelBase
    {
        public MyActiveGridsViewModel ActiveGridsViewModel { get; set; }
        public string BackHelpText { get; set; }
        public string ButtonXHelp { get; set; }
        public string ButtonYHelp { get; set; }
        public ICommand ClearSearchCommand { get; set; }
        public MyGridOrderControlsBase DeploymentControls { get; set; }
        public MyDeploymentStatePanelModel DeploymentStatePanel { get; set; }
        public ICommand ExitCommand { get; set; }
        public string FunctionButtonText { get; set; }
        public ICommand FunctionCommand { get; set; }
        public ICommand GridStorageTabsCommand { get; set; }
        public bool IsActiveGridsTabSelected { get; set; }
        public bool IsFunctionButtonEnabled { get; set; }
        public bool IsSearchLabelVisible { get; set; }
        public bool IsStoreGridsTabSelected { get; set; }
        public string PagesHelp { get; set; }
        public string SearchText { get; set; }
        public string SelectHelp { get; set; }
        public MyStoredGridsViewModel StoredGridsViewModel { get; set; }
        public string SwitchShareHelp { get; set; }
        public string TabsHelp { get; set; }
    }
}
