// Engine stand-in: the hooks through which AI task blocks take over the autopilot's thrust, waypoint height and look-at.
using Sandbox.Game.Entities;
using VRageMath;

namespace Sandbox.Game.EntityComponents
{
    public delegate void CustomMovementFunction(MyEntityThrustComponent thrustComponent, Vector3D delta, double maxSpeed, double stoppingTimeMultiplier,
        bool isDockingModeEnabled, bool isAlignedToGravity, bool isMinHeightAlignmentEnabled, double minHeightAboveTerrain);

    public delegate MyAutopilotWaypoint CustomAdjustWaypointAboveMinHeightFunction();

    public delegate Vector3D? CustomLookAtInterceptor(Vector3D? previousLookAt);
}
