// Engine stand-in: a terminal block's name, as scripts see it; it is a block.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyTerminalBlock : VRage.Game.ModAPI.Ingame.IMyCubeBlock
    {
        string CustomName { get; }
    }
}
