// Engine stand-in: the debug drawing switches of blocks, all off.
namespace Sandbox.Engine.Utils
{
    public static partial class MyDebugDrawSettings
    {
        public static bool DEBUG_DRAW_SOLAR_BLOCKS;
    }
}
