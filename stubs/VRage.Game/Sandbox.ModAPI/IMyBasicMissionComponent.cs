// Engine stand-in: a mission of the basic mission block (the block keeps one selected by its id).
using System.Text;
using VRage.Utils;

namespace Sandbox.ModAPI
{
    public partial interface IMyBasicMissionComponent
    {
        long UniqueSelectionId { get; }
        bool IsSelected { get; set; }
        MyStringId MissionName { get; }
        StringBuilder DetailedInfo { get; }
        void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock;
    }
}
