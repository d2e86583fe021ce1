// Engine stand-in: the session's GPS points and its local player identity.
using Sandbox.Game.Multiplayer;

namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public MyGpsCollection Gpss { get; } = new MyGpsCollection();
        public long LocalPlayerId { get; set; }
    }
}
