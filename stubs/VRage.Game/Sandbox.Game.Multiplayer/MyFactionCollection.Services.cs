// Engine stand-in: factions by id, stations by their grid, and a player's relation and reputation with a faction (neutral and 0 unless set).
using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.ModAPI;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyFactionCollection
    {
        public Dictionary<(long PlayerId, long FactionId), Tuple<MyRelationsBetweenFactions, int>> PlayerRelations { get; } = new Dictionary<(long, long), Tuple<MyRelationsBetweenFactions, int>>();

        public MyFaction TryGetFactionById(long factionId) => Factions.TryGetValue(factionId, out MyFaction faction) ? faction : null;

        public IMyFactionStation GetStationByGridId(long gridId) => Factions.Values.SelectMany(f => f.Stations).FirstOrDefault(s => s.StationEntityId == gridId);

        public Tuple<MyRelationsBetweenFactions, int> GetRelationBetweenPlayerAndFaction(long playerId, long factionId) =>
            PlayerRelations.TryGetValue((playerId, factionId), out var relation) ? relation : Tuple.Create(MyRelationsBetweenFactions.Neutral, 0);
    }
}
