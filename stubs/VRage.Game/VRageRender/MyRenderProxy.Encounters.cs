// Engine stand-in: debug arrows; nothing is drawn.
using VRageMath;

namespace VRageRender
{
    public static partial class MyRenderProxy
    {
        public static void DebugDrawArrow3D(Vector3D pointFrom, Vector3D pointTo, Color colorFrom, Color colorTo, bool depthRead = false, double tipScale = 0.1, string text = null, float textSize = 0.7f) { }
    }
}
