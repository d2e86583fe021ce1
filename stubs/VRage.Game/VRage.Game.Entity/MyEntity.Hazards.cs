// Engine stand-in: the bounding sphere of an entity (a point at its position).
using VRageMath;

namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        public BoundingSphereD WorldVolume => new BoundingSphereD(GetPosition(), 0);
    }
}
