// Engine stand-in: the script interface of the flight movement block.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyFlightMovementBlock
    {
        IMyAutopilotWaypoint CurrentWaypoint { get; }
    }
}
