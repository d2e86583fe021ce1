// Engine stand-in: a toolbar item that selects a weapon.
namespace Sandbox.Game.Screens.Helpers
{
    public partial class MyToolbarItemWeapon : MyToolbarItem
    {
    }
}
