// Engine stand-in: an entity as scripts see it.
using VRage.Game.Components;
using VRageMath;

namespace VRage.Game.ModAPI.Ingame
{
    public interface IMyEntity
    {
        MyEntityComponentContainer Components { get; }

        Vector3D GetPosition();

        BoundingSphereD WorldVolume { get; }
    }
}
