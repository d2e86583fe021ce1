// Engine stand-in: the physics world; nothing has a body, so rays hit nothing.
using System;
using System.Collections.Generic;
using Havok;
using VRageMath;

namespace Sandbox.Engine.Physics
{
    public static partial class MyPhysics
    {
        public struct HitInfo
        {
            public Vector3D Position;

            public HkWorld.HitInfo HkHitInfo;
        }

        public static HitInfo? CastRay(Vector3D from, Vector3D to, int raycastFilterLayer = 0) => null;

        // A ray cast whose hits are handed to a callback; nothing has a body, so there are none.
        public static void CastRayParallel(ref Vector3D from, ref Vector3D to, List<HitInfo> toList, int raycastCollisionFilter, Action<List<HitInfo>> callback)
        {
            toList.Clear();
            callback(toList);
        }

        // A ray cast that returns every hit along the ray; there is no physics world, so nothing is hit.
        public static List<HitInfo> CastRay_AllHits(Vector3D from, Vector3D to, int raycastFilterLayer = 0) => new List<HitInfo>();

        // A ray cast that lists every hit; there is no physics world, so nothing is hit.
        public static void CastRay(Vector3D from, Vector3D to, List<HitInfo> toList, int raycastFilterLayer = 0) => toList.Clear();
    }
}
