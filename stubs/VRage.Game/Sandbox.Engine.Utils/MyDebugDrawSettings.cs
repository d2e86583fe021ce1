// Engine stand-in: the debug drawing switches, all off.
namespace Sandbox.Engine.Utils
{
    public static partial class MyDebugDrawSettings
    {
        public static bool ENABLE_DEBUG_DRAW;

        // The debug drawing switches of blocks, all off.
        public static bool DEBUG_DRAW_SOLAR_BLOCKS;

        public static bool DEBUG_DRAW_USE_OBJECTS;

        public static bool DEBUG_DRAW_RANDOM_MOVING_SUBPARTS_POSITION_OVERRIDE;

        public static float DEBUG_DRAW_RANDOM_MOVING_SUBPARTS_POSITION_OVERRIDE_X, DEBUG_DRAW_RANDOM_MOVING_SUBPARTS_POSITION_OVERRIDE_Y, DEBUG_DRAW_RANDOM_MOVING_SUBPARTS_POSITION_OVERRIDE_Z;
        public static bool DEBUG_DRAW_RANDOM_MOVING_SUBPARTS_INFO;
    }
}
