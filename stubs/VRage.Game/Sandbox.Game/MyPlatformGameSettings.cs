// Engine stand-in: limits of the platform the game runs on.
namespace Sandbox.Game
{
    public static partial class MyPlatformGameSettings
    {
        public static int MAX_SUB_ENCOUNTER_COUNT = 10;

        // The PC platform: not console compatible, modding allowed, and its PCU limits.
        public static bool CONSOLE_COMPATIBLE = false;
        public static bool IsModdingAllowed = true;
        public static int? OFFLINE_TOTAL_PCU_MAX = 1000000;
        public static int? LOBBY_TOTAL_PCU_MAX = 600000;
    }
}
