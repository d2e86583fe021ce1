// Engine stand-in: a player and its identity by the machine that sends an event.
using System.Linq;
using Sandbox.Game.World;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyPlayerCollection
    {
        public MyPlayer GetPlayer(ulong steamId) => GetPlayerById(new MyPlayer.PlayerId(steamId));

        public long TryGetIdentityId(ulong steamId, int serialId = 0) => GetPlayerById(new MyPlayer.PlayerId(steamId, serialId))?.Identity?.IdentityId ?? 0;
    }
}
