// Engine stand-in: the physics engine's world; a ray hit names the entity it hit.
using VRage.ModAPI;

namespace Havok
{
    public partial class HkWorld
    {
        public struct HitInfo
        {
            public IMyEntity HitEntity;

            public IMyEntity GetHitEntity() => HitEntity;
        }
    }
}
