// Engine stand-in: a model the generated views bind to; plain properties.
namespace Sandbox.Game.Screens.ViewModels.ServicesTerminal
{
    public partial class MyDeploymentStatePanelModel
    {
        public bool AutoDeployControlEnabled { get; set; }
        public bool AutoDeployState { get; set; }
    }
}
