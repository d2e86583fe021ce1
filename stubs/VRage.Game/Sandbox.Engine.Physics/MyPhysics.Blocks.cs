// Engine stand-in: a ray cast whose hits are handed to a callback; nothing has a body, so there are none.
using System;
using System.Collections.Generic;
using VRageMath;

namespace Sandbox.Engine.Physics
{
    public static partial class MyPhysics
    {
        public static void CastRayParallel(ref Vector3D from, ref Vector3D to, List<HitInfo> toList, int raycastCollisionFilter, Action<List<HitInfo>> callback)
        {
            toList.Clear();
            callback(toList);
        }
    }
}
