// Engine stand-in: a block that an autopilot drives.
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Screens.Helpers;

namespace Sandbox.Game.Entities.Interfaces
{
    public partial interface IMyAutopilotable
    {
        MyTerminalBlock TerminalBlock { get; }
        IMyShipControl ShipControl { get; }
        IRemoteControlAutomaticBehaviour AutomaticBehaviour { get; }
        MyToolbar ActionToolbar { get; }
    }
}
