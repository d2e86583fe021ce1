// Engine stand-in: the renderer's debug drawing; nothing is drawn.
using VRage.Utils;
using VRageMath;

namespace VRageRender
{
    public static partial class MyRenderProxy
    {
        public static void DebugDrawText2D(Vector2 screenCoord, string text, Color color, float scale, MyGuiDrawAlignEnum align = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, bool ignoreZoom = false) { }

        public static void DebugDrawText3D(Vector3D worldCoord, string text, Color color, float scale, bool depthRead, MyGuiDrawAlignEnum align = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, int customViewProjection = -1) { }

        public static void DebugDrawSphere(BoundingSphereD sphere, Color color, float alpha = 1f, bool depthRead = true, bool smooth = false, bool cull = true) { }

        public static void DebugDrawLine3D(Vector3D pointFrom, Vector3D pointTo, Color colorFrom, Color colorTo, bool depthRead, bool onTop = false) { }
    }
}
