// Engine stand-in: the session's factions and NPC block limits.
using Sandbox.Game.Multiplayer;

namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public MyFactionCollection Factions { get; } = new MyFactionCollection();

        public MyNPCBlockLimits NPCBlockLimits { get; } = new MyNPCBlockLimits();
    }

    /// <summary>The blocks and PCU that NPCs may still build (no limit here).</summary>
    public partial class MyNPCBlockLimits
    {
        public bool HasRemainingPCU() => true;
    }
}
