// Engine stand-in: an autopilot waypoint as scripts see it.
using VRageMath;

namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyAutopilotWaypoint
    {
        MatrixD Matrix { get; }
        string Name { get; }
        long RelatedEntityId { get; }
    }
}
