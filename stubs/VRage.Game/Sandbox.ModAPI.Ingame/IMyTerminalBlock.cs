// Engine stand-in: a terminal block as scripts see it.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyTerminalBlock
    {
    }
}
