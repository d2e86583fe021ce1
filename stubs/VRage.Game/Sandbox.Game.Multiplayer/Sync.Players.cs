// Engine stand-in: the session's players, as Sync names them.
using Sandbox.Game.World;

namespace Sandbox.Game.Multiplayer
{
    public static partial class Sync
    {
        public static MyPlayerCollection Players => MySession.Static.Players;
    }
}
