// Engine stand-in: the renderer's updates of render-side components, which it keeps in the order sent; debug arrows draw nothing.
using System;
using System.Collections.Generic;
using VRageMath;

namespace VRageRender
{
    public static partial class MyRenderProxy
    {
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
