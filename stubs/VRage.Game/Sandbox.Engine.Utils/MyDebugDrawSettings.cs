// Engine stand-in: the debug drawing switches, all off.
namespace Sandbox.Engine.Utils
{
    public static partial class MyDebugDrawSettings
    {
        public static bool ENABLE_DEBUG_DRAW;
    }
}
