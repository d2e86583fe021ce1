// Engine stand-in: the factions of the session, their members, stations and relations (neutral unless set).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.ModAPI;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyFactionCollection : IEnumerable<KeyValuePair<long, MyFaction>>
    {
        private readonly Dictionary<(long, long), MyRelationsBetweenFactions> m_relations = new Dictionary<(long, long), MyRelationsBetweenFactions>();

        public Dictionary<long, MyFaction> Factions { get; } = new Dictionary<long, MyFaction>();

        public MyFaction TryGetPlayerFaction(long playerId) => Factions.Values.FirstOrDefault(f => f.Members.Contains(playerId));

        public void SetRelation(long factionId1, long factionId2, MyRelationsBetweenFactions relation)
        {
            m_relations[(factionId1, factionId2)] = relation;
            m_relations[(factionId2, factionId1)] = relation;
        }

        public Tuple<MyRelationsBetweenFactions, int> GetRelationBetweenFactions(long factionId1, long factionId2) =>
            Tuple.Create(m_relations.TryGetValue((factionId1, factionId2), out MyRelationsBetweenFactions relation) ? relation : MyRelationsBetweenFactions.Neutral, 0);

        // The faction a player is a member of.
        public MyFaction GetPlayerFaction(long playerId) => TryGetPlayerFaction(playerId);

        // Factions by id, stations by their grid, and a player's relation and reputation with a faction (neutral and 0 unless set).
        public Dictionary<(long PlayerId, long FactionId), Tuple<MyRelationsBetweenFactions, int>> PlayerRelations { get; } = new Dictionary<(long, long), Tuple<MyRelationsBetweenFactions, int>>();

        public MyFaction TryGetFactionById(long factionId) => Factions.TryGetValue(factionId, out MyFaction faction) ? faction : null;

        public IMyFactionStation GetStationByGridId(long gridId) => Factions.Values.SelectMany(f => f.Stations).FirstOrDefault(s => s.StationEntityId == gridId);

        public Tuple<MyRelationsBetweenFactions, int> GetRelationBetweenPlayerAndFaction(long playerId, long factionId) =>
            PlayerRelations.TryGetValue((playerId, factionId), out var relation) ? relation : Tuple.Create(MyRelationsBetweenFactions.Neutral, 0);

        // The factions by id, to go through, and a player joining one.
        public IEnumerator<KeyValuePair<long, MyFaction>> GetEnumerator() => Factions.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void AddPlayerToFactionServer(long playerId, long factionId) => Factions[factionId].Members.Add(playerId);
    }
}
