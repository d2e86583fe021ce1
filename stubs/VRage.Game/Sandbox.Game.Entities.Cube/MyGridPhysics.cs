// Engine stand-in: the physics of grids: the speed limit of ships.
using Havok;
using VRage.Game.Components;
namespace Sandbox.Game.Entities.Cube
{
    public partial class MyGridPhysics : MyPhysicsComponentBase
    {
        public static float ShipMaxLinearVelocity() => 100f;

        // The physics of a grid: its shape, mass and velocity, which a world or a test sets.
        public HkShapeMassHolder Shape { get; } = new HkShapeMassHolder();

        public float Mass { get; set; }
    }
}
