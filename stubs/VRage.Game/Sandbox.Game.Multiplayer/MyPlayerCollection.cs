// Engine stand-in: the identities and players of the session.
using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.Entities;
using Sandbox.Game.World;
using VRage.Game.Entity;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyPlayerCollection
    {
        private readonly Dictionary<long, MyIdentity> m_identities = new Dictionary<long, MyIdentity>();

        private readonly Dictionary<MyPlayer.PlayerId, MyPlayer> m_players = new Dictionary<MyPlayer.PlayerId, MyPlayer>();

        public event Action<bool, MyPlayer.PlayerId> PlayersChanged;

        public MyIdentity CreateNewIdentity(string name, long identityId = 0)
        {
            var identity = new MyIdentity { IdentityId = identityId != 0 ? identityId : MyEntityIdentifier.AllocateId(), DisplayName = name };
            m_identities[identity.IdentityId] = identity;
            return identity;
        }

        /// <summary>A player joins with the identity; the first time a real player (serial 0, not a bot) has it, it is a real player's new identity.</summary>
        public MyPlayer CreateNewPlayer(MyIdentity identity, MyPlayer.PlayerId id)
        {
            var player = new MyPlayer { Id = id, Identity = identity };
            m_players[id] = player;
            PlayersChanged?.Invoke(true, id);
            if (id.SerialId == 0 && m_realPlayerIdentities.Add(identity.IdentityId))
                RealPlayerIdentityCreated?.Invoke(identity.IdentityId);
            return player;
        }

        public MyIdentity TryGetIdentity(long identityId) => m_identities.TryGetValue(identityId, out MyIdentity identity) ? identity : null;

        public MyPlayer GetPlayerById(MyPlayer.PlayerId id) => m_players.TryGetValue(id, out MyPlayer player) ? player : null;

        public ICollection<MyPlayer> GetOnlinePlayers() => m_players.Values.ToList();

        public void GetOnlineHumanPlayers(List<MyPlayer> result)
        {
            result.Clear();
            result.AddRange(m_players.Values.Where(p => !p.IsBot));
        }

        public ulong TryGetSteamId(long identityId) => TryGetPlayer(identityId)?.Id.SteamId ?? 0;

        // Who controls a grid is worked out again; offline no player controls one.
        public static void UpdateControl(MyCubeGrid grid) { }

        // Whether an identity has a player in the session.
        public bool IsPlayerOnline(long identityId) => TryGetPlayer(identityId) != null;

        // Looking players up, counting the humans, and the identities that NPCs own.
        private readonly HashSet<long> m_npcIdentities = new HashSet<long>(), m_realPlayerIdentities = new HashSet<long>();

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

        // A player and its identity by the machine that sends an event.
        public MyPlayer GetPlayer(ulong steamId) => GetPlayerById(new MyPlayer.PlayerId(steamId));

        public long TryGetIdentityId(ulong steamId, int serialId = 0) => GetPlayerById(new MyPlayer.PlayerId(steamId, serialId))?.Identity?.IdentityId ?? 0;
    }
}
