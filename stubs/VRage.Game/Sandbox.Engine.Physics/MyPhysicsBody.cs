// Engine stand-in: an entity's physics body: its shape, collision layer, rigid body and velocity, in the physics world from its creation to its closing; one cluster at the origin, so cluster and world space agree.
using Havok;
using VRage.ModAPI;
using VRageMath;

namespace Sandbox.Engine.Physics
{
    public partial class MyPhysicsBody
    {
        public MyPhysicsBody(IMyEntity entity, RigidBodyFlag flags)
        {
            Entity = entity;
            Flags = flags;
        }

        public IMyEntity Entity { get; }

        public RigidBodyFlag Flags { get; }

        public HkShape Shape { get; private set; }

        public int CollisionLayer { get; private set; }

        public HkRigidBody RigidBody { get; private set; }

        /// <summary>A created body is in the world and active until it is closed or disabled.</summary>
        public bool Enabled { get; set; }

        public Vector3 LinearVelocity { get; set; }

        public void CreateFromCollisionObject(HkShape shape, Vector3 center, MatrixD worldTransform, HkMassProperties? massProperties = null, int collisionFilter = 15)
        {
            Shape = shape;
            CollisionLayer = collisionFilter;
            RigidBody = new HkRigidBody();
            RigidBody.SetWorldMatrix(worldTransform);
            Enabled = true;
            MyPhysics.Bodies.Add(this);
        }

        public Vector3D WorldToCluster(Vector3D worldPos) => worldPos;

        public void Clear() { }

        public void Close()
        {
            Enabled = false;
            RigidBody = null;
            MyPhysics.Bodies.Remove(this);
        }
    }
}
