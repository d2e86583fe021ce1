// Engine stand-in: the pages of the terminal screen.
namespace VRage.Game.ModAPI
{
    public enum MyTerminalPageEnum
    {
        Inventory,
        ControlPanel,
        Production,
        None = -1
    }
}
