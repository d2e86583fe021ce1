// Engine stand-in: the physics of an entity: its velocity, which a world or a test sets.
using VRageMath;

namespace VRage.Game.Components
{
    public partial class MyPhysicsComponentBase
    {
        public Vector3 LinearVelocity { get; set; }
    }
}
