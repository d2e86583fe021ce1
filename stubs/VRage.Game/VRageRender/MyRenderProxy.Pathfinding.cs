// Engine stand-in: debug drawing of a sphere at a point; nothing is drawn.
using VRageMath;

namespace VRageRender
{
    public static partial class MyRenderProxy
    {
        public static void DebugDrawSphere(Vector3D position, float radius, Color color, float alpha = 1f, bool depthRead = true, bool smooth = false, bool cull = true) { }
    }
}
