// Engine stand-in: a possible target with its distance (squared) and priority.
using VRage.Game.Entity;

namespace Sandbox.Game.Weapons
{
    public partial struct MyEntityWithDistSq
    {
        public MyEntity Entity;
        public double Distance;
        public int Priority;
    }
}
