// Engine stand-in: a view model the generated views bind to; plain properties.
using EmptyKeys.UserInterface;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyModIoConsentViewModel : MyViewModelBase
    {
        public float Height { get; set; }
        public bool SteamTOURequired { get; set; }
        public Visibility WarningVisible { get; set; }
        public float Width { get; set; }
    }
}
