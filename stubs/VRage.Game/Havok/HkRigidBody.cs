// Engine stand-in: a rigid body of the physics world and where it is.
using VRageMath;

namespace Havok
{
    public partial class HkRigidBody
    {
        public MatrixD WorldMatrix { get; private set; }

        public void SetWorldMatrix(MatrixD worldMatrix) => WorldMatrix = worldMatrix;
    }
}
