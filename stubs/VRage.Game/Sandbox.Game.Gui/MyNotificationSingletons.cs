// Engine stand-in: the HUD's standing notifications, shown by their id.
namespace Sandbox.Game.Gui
{
    public enum MyNotificationSingletons
    {
        AccessDenied,
        TSS_InsufficientAccess_AdvertButton
    }
}
