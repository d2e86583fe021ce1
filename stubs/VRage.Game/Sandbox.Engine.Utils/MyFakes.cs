// Engine stand-in: the engine's debug switches, all off.
namespace Sandbox.Engine.Utils
{
    public static partial class MyFakes
    {
        public static bool HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER;
        public static bool RADIATION_WIP_SOLAR_QUERY_HEIGHT;
        public static bool RADIATION_WIP_SOLAR_QUERY_STORAGE;
    }
}
