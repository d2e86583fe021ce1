// Engine stand-in: the toolbar the player is editing.
namespace Sandbox.Game.Screens.Helpers
{
    public static partial class MyToolbarComponent
    {
        public static MyToolbar CurrentToolbar { get; set; }

        public static bool AutoUpdate { get; set; } = true;
    }
}
