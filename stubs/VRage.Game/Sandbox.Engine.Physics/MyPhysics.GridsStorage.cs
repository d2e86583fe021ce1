// Engine stand-in: a ray cast that lists every hit; there is no physics world, so nothing is hit.
using System.Collections.Generic;
using VRageMath;

namespace Sandbox.Engine.Physics
{
    public static partial class MyPhysics
    {
        public static void CastRay(Vector3D from, Vector3D to, List<HitInfo> toList, int raycastFilterLayer = 0) => toList.Clear();
    }
}
