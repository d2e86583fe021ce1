// Engine stand-in: the factions of the session, their members, stations and relations (neutral unless set).
using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.World;
using VRage.Game;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyFactionCollection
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
    }
}
