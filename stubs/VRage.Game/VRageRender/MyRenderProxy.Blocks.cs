// Engine stand-in: the renderer's debug drawing of points; nothing is drawn.
using VRageMath;

namespace VRageRender
{
    public static partial class MyRenderProxy
    {
        public static void DebugDrawPoint(Vector3D position, Color color, bool depthRead, bool shaded = false) { }
    }
}
