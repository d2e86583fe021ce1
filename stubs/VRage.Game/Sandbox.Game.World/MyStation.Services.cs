// Engine stand-in: the station's faction, its grid and its safe zone.
namespace Sandbox.Game.World
{
    public partial class MyStation
    {
        public long FactionId { get; set; }

        public long StationEntityId { get; set; }

        public long SafeZoneEntityId { get; set; }
    }
}
