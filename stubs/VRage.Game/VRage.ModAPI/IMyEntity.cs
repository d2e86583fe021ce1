// Engine stand-in: the mod interface of an entity.
using VRage.Game.Components;
using VRageMath;

namespace VRage.ModAPI
{
    public partial interface IMyEntity
    {
        long EntityId { get; }

        string Name { get; }

        string DisplayName { get; }

        MyEntityComponentContainer Components { get; }

        MatrixD WorldMatrix { get; }

        Vector3D GetPosition();
    }
}
