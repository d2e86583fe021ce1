// Engine stand-in: the factions by id, to go through, and a player joining one.
using System.Collections;
using System.Collections.Generic;
using Sandbox.Game.World;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyFactionCollection : IEnumerable<KeyValuePair<long, MyFaction>>
    {
        public IEnumerator<KeyValuePair<long, MyFaction>> GetEnumerator() => Factions.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void AddPlayerToFactionServer(long playerId, long factionId) => Factions[factionId].Members.Add(playerId);
    }
}
