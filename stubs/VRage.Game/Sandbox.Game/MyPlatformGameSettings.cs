// Engine stand-in: limits of the platform the game runs on.
namespace Sandbox.Game
{
    public static partial class MyPlatformGameSettings
    {
        public static int MAX_SUB_ENCOUNTER_COUNT = 10;
    }
}
