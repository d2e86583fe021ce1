// Engine stand-in: the friendly station an advert block shows: the nearest station of a faction friendly to the block owner's, kept for the block for one advert cycle.
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.ModAPI;
using VRageMath;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyFactionCollection
    {
        public partial struct MySelectedStationInfo
        {
            public MyFaction Faction;
            public IMyFactionStation Station;
            public bool HasFriendlyFactions;
        }

        private readonly Dictionary<long, (MySelectedStationInfo Info, int Until)> m_selectedStations = new Dictionary<long, (MySelectedStationInfo, int)>();

        /// <summary>An advert cycle of the economy definition, in seconds, as milliseconds.</summary>
        public static int CycleTimeToMs(int cycleTime) => cycleTime * 1000;

        public bool TryGetCachedFriendlyStation(long blockEntityId, out MySelectedStationInfo info)
        {
            bool cached = m_selectedStations.TryGetValue(blockEntityId, out var selection) && selection.Until > Sandbox.MySandboxGame.TotalGamePlayTimeInMilliseconds;
            info = cached ? selection.Info : default;
            return cached;
        }

        public MySelectedStationInfo GetOrSelectFriendlyStation(long blockEntityId, MyFaction ownerFaction, Vector3D position, int cycleTimeMs)
        {
            if (TryGetCachedFriendlyStation(blockEntityId, out MySelectedStationInfo info))
                return info;
            List<MyFaction> friends = Factions.Values.Where(f => f != ownerFaction && GetRelationBetweenFactions(ownerFaction.FactionId, f.FactionId).Item1 == MyRelationsBetweenFactions.Friends).ToList();
            var nearest = friends.SelectMany(f => f.Stations.Select(s => (Faction: f, Station: s))).OrderBy(p => Vector3D.Distance(p.Station.Position, position)).FirstOrDefault();
            info = new MySelectedStationInfo { Faction = nearest.Faction, Station = nearest.Station, HasFriendlyFactions = friends.Count > 0 };
            m_selectedStations[blockEntityId] = (info, Sandbox.MySandboxGame.TotalGamePlayTimeInMilliseconds + cycleTimeMs);
            return info;
        }
    }
}
