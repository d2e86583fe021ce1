// Engine stand-in: a view model the generated views bind to; plain properties.
namespace Sandbox.Game.Screens.ViewModels.ServicesTerminal
{
    public partial class MyGridEnrouteViewModel : MyGridOrderControlsBase
    {
        public bool ExpediteEnabled { get; set; }
    }
}
