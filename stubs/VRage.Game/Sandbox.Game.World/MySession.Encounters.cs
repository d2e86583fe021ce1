// Engine stand-in: the size of the world (unlimited here) and the NPC PCU left for encounters and pirates.
namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public static bool IsWorldLimited() => false;

        public static float WorldSafeHalfExtent() => 0f;
    }

    /// <summary>The blocks and PCU that NPCs may still build (no limit here).</summary>
    public partial class MyNPCBlockLimits
    {
        public MyBlockLimits Pirate { get; } = new MyBlockLimits();

        public MyBlockLimits GlobalEncounter { get; } = new MyBlockLimits();

        public bool HasRemainingPCU(bool isGlobalEncounter = false) => true;
    }
}
