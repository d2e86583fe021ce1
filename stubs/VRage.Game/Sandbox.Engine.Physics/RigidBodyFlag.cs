// Engine stand-in: how a physics body moves (a kinematic body follows its entity).
namespace Sandbox.Engine.Physics
{
    public enum RigidBodyFlag
    {
        RBF_DEFAULT,
        RBF_KINEMATIC
    }
}
