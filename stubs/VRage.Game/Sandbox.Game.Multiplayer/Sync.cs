// Engine stand-in: the session's network role: an offline single player that is also the server.
using Sandbox.Game.World;
namespace Sandbox.Game.Multiplayer
{
    public static partial class Sync
    {
        public static bool IsServer => true;

        public static bool IsDedicated => false;

        public static ulong MyId => 1;

        // The session's players, as Sync names them.
        public static MyPlayerCollection Players => MySession.Static.Players;
    }
}
