// Engine stand-in: clearing the debug messages on screen; nothing is drawn offline (see MyRenderProxy).
namespace VRageRender
{
    public static partial class MyRenderProxy
    {
        public static void DebugClearPersistentMessages() { }
    }
}
