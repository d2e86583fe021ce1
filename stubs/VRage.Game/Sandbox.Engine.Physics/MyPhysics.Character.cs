// Engine stand-in: a ray cast that returns every hit along the ray; there is no physics world, so nothing is hit.
using System.Collections.Generic;
using VRageMath;

namespace Sandbox.Engine.Physics
{
    public static partial class MyPhysics
    {
        public static List<HitInfo> CastRay_AllHits(Vector3D from, Vector3D to, int raycastFilterLayer = 0) => new List<HitInfo>();
    }
}
