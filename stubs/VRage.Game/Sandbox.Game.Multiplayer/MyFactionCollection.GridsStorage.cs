// Engine stand-in: the faction a player is a member of.
using Sandbox.Game.World;

namespace Sandbox.Game.Multiplayer
{
    public partial class MyFactionCollection
    {
        public MyFaction GetPlayerFaction(long playerId) => TryGetPlayerFaction(playerId);
    }
}
