// Engine stand-in: a bag of items left floating in space, with its integrity and motion.
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyCargoContainerInventoryBagEntity : MyEntity
    {
        public float Integrity { get; set; }

        public MyBagPhysics Physics { get; } = new MyBagPhysics();

        public partial class MyBagPhysics
        {
            public Vector3 LinearVelocity { get; set; }

            public Vector3 AngularVelocity { get; set; }
        }
    }
}
