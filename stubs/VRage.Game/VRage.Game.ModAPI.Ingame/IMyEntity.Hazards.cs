// Engine stand-in: the bounding sphere of an entity as scripts see it.
using VRageMath;

namespace VRage.Game.ModAPI.Ingame
{
    public partial interface IMyEntity
    {
        BoundingSphereD WorldVolume { get; }
    }
}
