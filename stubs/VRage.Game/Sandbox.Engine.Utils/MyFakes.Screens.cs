// Engine stand-in: the switches of the new game screens.
namespace Sandbox.Engine.Utils
{
    public static partial class MyFakes
    {
        public static bool USE_SCENARIOSELECTION_NEWGAME_SCREEN_INFINITECAROUSEL;
        public static bool ENABLE_WORKSHOP_MODS = true;
    }

    public static partial class MyDebugDrawSettings
    {
        public static bool DEBUG_DRAW_SCENARIO_DEBUG_MENU;
    }
}
