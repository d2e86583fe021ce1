// Engine stand-in: a radio broadcaster: whether it is on, and whether it is to be.
namespace Sandbox.Game.Entities.Cube
{
    public partial class MyRadioBroadcaster : MyDataBroadcaster
    {
        public bool Enabled { get; set; } = true;

        public bool WantsToBeEnabled { get; set; } = true;

        // A radio broadcaster is the broadcasting part of a radio antenna or a beacon.
        public bool IsBeacon { get; set; }
    }
}
