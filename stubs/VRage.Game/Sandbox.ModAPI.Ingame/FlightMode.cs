// Engine stand-in: how the autopilot goes through its waypoints.
namespace Sandbox.ModAPI.Ingame
{
    public enum FlightMode
    {
        Patrol, Circle, OneWay,
    }
}
