// Engine stand-in: the physics engine's world; a ray hit names the entity and the body it hit.
using VRage.ModAPI;

namespace Havok
{
    public partial class HkWorld
    {
        public struct HitInfo
        {
            public IMyEntity HitEntity;

            public HkRigidBody Body;

            public IMyEntity GetHitEntity() => HitEntity;
        }
    }
}
