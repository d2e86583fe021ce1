// Engine stand-in: a radio broadcaster: whether it is on, and whether it is to be, and how far it reaches.
namespace Sandbox.Game.Entities.Cube
{
    public partial class MyRadioBroadcaster : MyDataBroadcaster
    {
        public bool Enabled { get; set; } = true;

        public bool WantsToBeEnabled { get; set; } = true;

        public float BroadcastRadius { get; set; }

        // A radio broadcaster is the broadcasting part of a radio antenna or a beacon.
        public bool IsBeacon { get; set; }
    }
}
