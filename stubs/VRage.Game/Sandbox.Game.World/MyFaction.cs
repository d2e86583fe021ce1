// Engine stand-in: a faction: its members and stations.
using System.Collections.Generic;
using VRage.Game;
using VRage.Game.ModAPI;
using VRageMath;

namespace Sandbox.Game.World
{
    public partial class MyFaction
    {
        public long FactionId { get; set; }

        public string Tag { get; set; }

        public HashSet<long> Members { get; } = new HashSet<long>();

        public List<MyStation> Stations { get; } = new List<MyStation>();
    }

    public partial class MyStation : IMyFactionStation
    {
        public long Id { get; set; }

        public Vector3D Position { get; set; }

        public MyStationTypeEnum Type { get; set; }
    }
}
