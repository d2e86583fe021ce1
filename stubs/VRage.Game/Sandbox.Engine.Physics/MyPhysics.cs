// Engine stand-in: the physics world; nothing has a body, so rays hit nothing.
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
    }
}
