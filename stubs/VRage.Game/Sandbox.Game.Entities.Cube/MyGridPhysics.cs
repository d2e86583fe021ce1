// Engine stand-in: the physics of grids: the speed limit of ships.
namespace Sandbox.Game.Entities.Cube
{
    public partial class MyGridPhysics
    {
        public static float ShipMaxLinearVelocity() => 100f;
    }
}
