// Engine stand-in: the mod interface of a block shown in the terminal.
using System.Text;
using VRage.Game.ModAPI;

namespace Sandbox.ModAPI
{
    public partial interface IMyTerminalBlock : IMyCubeBlock
    {
        string CustomName { get; }

        string DisplayNameText { get; }

        StringBuilder GetDetailedInfo();

        void ClearDetailedInfo();

        void SetDetailedInfoDirty();
    }
}
