// Engine stand-in: the shape of a grid's physics and its mass (see MyGridPhysics).
using Havok;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyGridPhysics
    {
        public HkShapeMassHolder Shape { get; } = new HkShapeMassHolder();
    }
}
