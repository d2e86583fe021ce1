// Engine stand-in: the sphere around an entity and its orientation (see MyPositionComponentBase).
using VRageMath;

namespace VRage.Game.Components
{
    public partial class MyPositionComponentBase
    {
        public BoundingSphereD WorldVolume => new BoundingSphereD(GetPosition(), 0);

        public MatrixD GetOrientation() => WorldMatrix.GetOrientation();
    }
}
