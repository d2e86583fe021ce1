// Engine stand-in: the engine's debug switches, all off.
namespace Sandbox.Engine.Utils
{
    public static partial class MyFakes
    {
        public static bool HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER;
        public static bool RADIATION_WIP_SOLAR_QUERY_HEIGHT;
        public static bool RADIATION_WIP_SOLAR_QUERY_STORAGE;

        // The tuning switches of the combat blocks; debug drawing is off.
        public static bool SHOW_AUTOPILOT_DEBUG = false;
        public static bool SHOW_CA_DEBUG = false;
        public static bool DEFENSIVE_BLOCK_FLEE_AWAY_PLANET_CA = false;
        public static float OFFENSIVEBLOCK_CIRCLEORBIT_STOPPING_TIME_MULTIPLIER = 1f;
        public static int OFFENSIVEBLOCK_INTERCEPT_MAX_SIMULATIONS = 100;
        public static double OFFENSIVEBLOCK_INTERCEPT_ALLOWED_DEVIATION = 1.0;
        public static int OFFENSIVEBLOCK_STAYATRANGE_EVASIVEMANEUVERS_INTERVAL = 300;

        // The debug switches of encounters; planetary installations are on, as in the game.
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

        // The debug switches of grid storage and pathfinding, all off.
        public static bool GRID_STORAGE_KEEP_STORAGE_ITEM_AFTER_RETRIEVAL;
        public static bool GRID_STORAGE_TIMER_OVERRIDE;
        public static bool SHOW_PATHFINDING_CA_DEBUG;

        // The debug switches of use objects' hinges, all off.
        public static bool USEOBJECT_FORCED_HINGE;

        public static float USEOBJECT_HINGE_DEBUG_X, USEOBJECT_HINGE_DEBUG_Y, USEOBJECT_HINGE_DEBUG_Z;
    }
}
