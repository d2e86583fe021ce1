// Engine stand-in: a terminal block's orientation in its grid, as mods see it (see IMyTerminalBlock).
using VRageMath;

namespace Sandbox.ModAPI
{
    public partial interface IMyTerminalBlock
    {
        MyBlockOrientation Orientation { get; }
    }
}
