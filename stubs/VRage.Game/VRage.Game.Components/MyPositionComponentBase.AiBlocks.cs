// Engine stand-in: the sphere around an entity, its local box (from its world box) and its orientation (see MyPositionComponentBase).
using VRageMath;

namespace VRage.Game.Components
{
    public partial class MyPositionComponentBase
    {
        public BoundingSphereD WorldVolume => new BoundingSphereD(GetPosition(), 0);

        public BoundingBox LocalAABB => new BoundingBox(-(Vector3)WorldAABB.Extents / 2f, (Vector3)WorldAABB.Extents / 2f);

        public MatrixD GetOrientation() => WorldMatrix.GetOrientation();
    }
}
