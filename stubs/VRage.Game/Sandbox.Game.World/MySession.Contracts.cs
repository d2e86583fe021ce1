// Engine stand-in: the session's factions and NPC block limits.
using Sandbox.Game.Multiplayer;

namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public MyFactionCollection Factions { get; } = new MyFactionCollection();

        public MyNPCBlockLimits NPCBlockLimits { get; } = new MyNPCBlockLimits();
    }
}
