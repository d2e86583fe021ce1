// Engine stand-in: the script interface of a thruster.

namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyThrust
    {
    }
}
