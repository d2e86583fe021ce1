// Engine stand-in: the tuning switches of the combat blocks; debug drawing is off.
namespace Sandbox.Engine.Utils
{
    public static partial class MyFakes
    {
        public static bool SHOW_AUTOPILOT_DEBUG = false;
        public static bool SHOW_CA_DEBUG = false;
        public static bool DEFENSIVE_BLOCK_FLEE_AWAY_PLANET_CA = false;
        public static float OFFENSIVEBLOCK_CIRCLEORBIT_STOPPING_TIME_MULTIPLIER = 1f;
        public static int OFFENSIVEBLOCK_INTERCEPT_MAX_SIMULATIONS = 100;
        public static double OFFENSIVEBLOCK_INTERCEPT_ALLOWED_DEVIATION = 1.0;
        public static int OFFENSIVEBLOCK_STAYATRANGE_EVASIVEMANEUVERS_INTERVAL = 300;
    }
}
