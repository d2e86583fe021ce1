// Engine stand-in: the mod interface of a block shown in the terminal.
using System.Text;
using VRage.Game.ModAPI;
using VRageMath;

namespace Sandbox.ModAPI
{
    public partial interface IMyTerminalBlock : IMyCubeBlock
    {
        string CustomName { get; }

        string DisplayNameText { get; }

        StringBuilder GetDetailedInfo();

        void ClearDetailedInfo();

        void SetDetailedInfoDirty();

        // A terminal block's orientation in its grid, as mods see it.
        MyBlockOrientation Orientation { get; }
    }
}
