// Engine stand-in: a view model the generated views bind to; plain properties.
using EmptyKeys.UserInterface.Media;

namespace Sandbox.Game.Screens.ViewModels
{
    public abstract partial class MyViewModelBase
    {
        public ColorW BackgroundOverlay { get; set; }
        public bool IsJoystickLastUsed { get; set; }
        public bool IsKeyboardLastUsed { get; set; }
        public float MaxWidth { get; set; }
    }
}
