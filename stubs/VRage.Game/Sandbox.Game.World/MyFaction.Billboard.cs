// Engine stand-in: a faction's station by id, and its station nearest to a place within a distance; a station's name.
using System.Linq;
using VRage.Game.ModAPI;
using VRageMath;

namespace Sandbox.Game.World
{
    public partial class MyFaction
    {
        public MyStation GetStationById(long stationId) => Stations.FirstOrDefault(station => station.Id == stationId);

        public bool TryGetNearestStation(Vector3D position, double maxDistance, out IMyFactionStation station)
        {
            station = Stations.Where(s => Vector3D.Distance(s.Position, position) <= maxDistance).OrderBy(s => Vector3D.Distance(s.Position, position)).FirstOrDefault();
            return station != null;
        }
    }

    public partial class MyStation
    {
        public string Name { get; set; }
    }
}
