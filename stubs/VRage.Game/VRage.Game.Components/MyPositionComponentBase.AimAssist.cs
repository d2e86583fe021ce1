// Engine stand-in: an entity's world matrix set by reference.
using VRageMath;

namespace VRage.Game.Components
{
    public partial class MyPositionComponentBase
    {
        public void SetWorldMatrix(ref MatrixD worldMatrix, object source = null, bool forceUpdate = false) => WorldMatrix = worldMatrix;
    }
}
