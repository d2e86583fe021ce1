// Engine stand-in: the renderer's debug drawing (nothing is drawn) and its updates of render-side components, which it keeps in the order sent.
using System;
using System.Collections.Generic;
using VRage.Utils;
using VRageMath;

namespace VRageRender
{
    public static class MyRenderProxy
    {
        public static void DebugDrawText2D(Vector2 screenCoord, string text, Color color, float scale, MyGuiDrawAlignEnum align = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, bool ignoreZoom = false) { }

        public static void DebugDrawText3D(Vector3D worldCoord, string text, Color color, float scale, bool depthRead, MyGuiDrawAlignEnum align = MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP, int customViewProjection = -1) { }

        public static void DebugDrawSphere(BoundingSphereD sphere, Color color, float alpha = 1f, bool depthRead = true, bool smooth = false, bool cull = true) { }

        public static void DebugDrawLine3D(Vector3D pointFrom, Vector3D pointTo, Color colorFrom, Color colorTo, bool depthRead, bool onTop = false) { }

        public static void DebugClearPersistentMessages() { }

        public static void DebugDrawPoint(Vector3D position, Color color, bool depthRead, bool shaded = false) { }

        public static void DebugDrawArrow3D(Vector3D pointFrom, Vector3D pointTo, Color colorFrom, Color colorTo, bool depthRead = false, double tipScale = 0.1, string text = null, float textSize = 0.7f) { }

        public static void DebugDrawSphere(Vector3D position, float radius, Color color, float alpha = 1f, bool depthRead = true, bool smooth = false, bool cull = true) { }

        public const uint RENDER_ID_UNASSIGNED = uint.MaxValue;

        public static List<(uint RenderObjectId, object Data)> RenderComponentUpdates { get; } = new List<(uint, object)>();

        public static void UpdateRenderComponent<TData, TContext>(uint renderObjectId, TContext context, Action<TData, TContext> writer) where TData : class, new()
        {
            var data = new TData();
            writer(data, context);
            RenderComponentUpdates.Add((renderObjectId, data));
        }

        public static void DebugDrawArrow3D(Vector3D pointFrom, Vector3D pointTo, Color color, float thickness) { }
    }
}
