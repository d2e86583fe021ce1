// Engine stand-in: an entity's bounds and inverse world matrices.
using VRageMath;

namespace VRage.Game.Components
{
    public partial class MyPositionComponentBase
    {
        public BoundingBoxD WorldAABB { get; set; }

        public MatrixD WorldMatrixInvScaled => MatrixD.Invert(WorldMatrix);

        public MatrixD WorldMatrixNormalizedInv => MatrixD.Invert(WorldMatrix);
    }
}
