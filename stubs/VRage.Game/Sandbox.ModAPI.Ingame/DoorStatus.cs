// Engine stand-in: the states of a door.

namespace Sandbox.ModAPI.Ingame
{
    public enum DoorStatus
    {
        Opening,
        Closing,
        Open,
        Closed
    }
}
