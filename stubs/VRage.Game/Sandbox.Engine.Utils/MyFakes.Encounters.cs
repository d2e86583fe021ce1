// Engine stand-in: the debug switches of encounters; planetary installations are on, as in the game.
namespace Sandbox.Engine.Utils
{
    public static partial class MyFakes
    {
        public static int FORCE_SPAWN_GE_AT_GAME_START = -1;
        public static bool PLANETARY_INSTALLATIONS_WIP_FEATURE = true;
        public static bool PLANETARY_INSTALLATIONS_WIP_BATCH_SPAWN_TEST;
        public static bool PLANETARY_INSTALLATIONS_IGNORE_VOXEL_CONSTRAINTS;
        public static bool PLANETARY_INSTALLATIONS_DRAW_SURFACE_CHECKS;
        public static bool PLANETARY_INSTALLATIONS_DRAW_CONTAINERS;
        public static bool PLANETARY_INSTALLATIONS_DEBUG_TO_CHAT;
        public static float PLANETARY_INSTALLATIONS_SPAWN_RANGE_OVERRIDE;
        public static float PLANETARY_INSTALLATIONS_SPAWN_YAW_OVERRIDE;
        public static float PLANETARY_INSTALLATIONS_SPAWN_PITCH_OVERRIDE;
        public static float PLANETARY_INSTALLATIONS_SPAWN_ROLL_OVERRIDE;
    }
}
