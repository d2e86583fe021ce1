// Engine stand-in: a terminal block's name, as scripts see it.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyTerminalBlock
    {
        string CustomName { get; }
    }
}
