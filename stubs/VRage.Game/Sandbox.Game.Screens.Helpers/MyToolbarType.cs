// Engine stand-in: the kinds of toolbar.
namespace Sandbox.Game.Screens.Helpers
{
    public enum MyToolbarType
    {
        Character, Spectator, Ship, Seat, ButtonPanel, Offensive, None,
    }
}
