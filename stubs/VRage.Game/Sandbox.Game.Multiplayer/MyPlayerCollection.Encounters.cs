// Engine stand-in: looking players up, counting the humans, and the identities that NPCs own.
using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.World;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyPlayerCollection
    {
        private readonly HashSet<long> m_npcIdentities = new HashSet<long>();

        public event Action<long> RealPlayerIdentityCreated;

        public void MarkIdentityAsNPC(long identityId) => m_npcIdentities.Add(identityId);

        public bool IdentityIsNpc(long identityId) => m_npcIdentities.Contains(identityId);

        public HashSet<long> GetNPCIdentities() => m_npcIdentities;

        public int GetOnlineHumanPlayerCount() => m_players.Values.Count(p => !p.IsBot);

        public MyPlayer TryGetPlayer(long identityId) => m_players.Values.FirstOrDefault(p => p.Identity?.IdentityId == identityId);

        public bool TryGetPlayerId(long identityId, out MyPlayer.PlayerId playerId)
        {
            MyPlayer player = TryGetPlayer(identityId);
            playerId = player?.Id ?? default;
            return player != null;
        }

        public bool TryGetPlayerById(MyPlayer.PlayerId id, out MyPlayer player) => m_players.TryGetValue(id, out player);

        public void RemovePlayer(MyPlayer player) => m_players.Remove(player.Id);

        public bool TryGetPlayerBySteamId(ulong steamId, out MyPlayer player) => TryGetPlayerById(new MyPlayer.PlayerId(steamId), out player);
    }
}
