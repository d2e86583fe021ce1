// Engine stand-in: a float sent to a render-side component of a render object; the renderer keeps the last one per object and component type.
using System;
using System.Collections.Generic;

namespace VRageRender.Messages
{
    public static partial class FloatData
    {
        public static Dictionary<(uint RenderObjectId, Type Component), float> Values { get; } = new Dictionary<(uint, Type), float>();

        public static void Update<TComponent>(uint renderObjectId, float value) => Values[(renderObjectId, typeof(TComponent))] = value;
    }
}
