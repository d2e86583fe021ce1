// Engine stand-in: a radio broadcaster is the broadcasting part of a radio antenna or a beacon.
namespace Sandbox.Game.Entities.Cube
{
    public partial class MyRadioBroadcaster : MyDataBroadcaster
    {
        public bool IsBeacon { get; set; }
    }
}
