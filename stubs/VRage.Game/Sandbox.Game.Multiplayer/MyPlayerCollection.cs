// Engine stand-in: the identities and players of the session.
using System;
using System.Collections.Generic;
using System.Linq;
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

        public MyPlayer CreateNewPlayer(MyIdentity identity, MyPlayer.PlayerId id)
        {
            var player = new MyPlayer { Id = id, Identity = identity };
            m_players[id] = player;
            PlayersChanged?.Invoke(true, id);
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

        public ulong TryGetSteamId(long identityId) => m_players.Values.FirstOrDefault(p => p.Identity?.IdentityId == identityId)?.Id.SteamId ?? 0;
    }
}
