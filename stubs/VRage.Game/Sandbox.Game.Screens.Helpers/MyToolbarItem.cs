// Engine stand-in: an item of a toolbar (an action to run).
namespace Sandbox.Game.Screens.Helpers
{
    public abstract partial class MyToolbarItem
    {
    }
}
