// Engine stand-in: the physics of a grid: its shape, mass and velocity, which a world or a test sets (see MyGridPhysics).
using Havok;
using VRage.Game.Components;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyGridPhysics : MyPhysicsComponentBase
    {
        public HkShapeMassHolder Shape { get; } = new HkShapeMassHolder();

        public float Mass { get; set; }
    }
}
