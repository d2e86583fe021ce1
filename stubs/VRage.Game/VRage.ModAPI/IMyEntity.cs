// Engine stand-in: the mod interface of an entity.
using System;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRageMath;

namespace VRage.ModAPI
{
    public interface IMyEntity : VRage.Game.ModAPI.Ingame.IMyEntity
    {
        long EntityId { get; }

        string Name { get; }

        string DisplayName { get; }

        MatrixD WorldMatrix { get; }

        MyPhysicsComponentBase Physics { get; }

        MyPositionComponentBase PositionComp { get; }

        event Action<IMyEntity> OnClosing;

        bool HasInventory { get; }

        int InventoryCount { get; }

        IMyInventory GetInventory(int index);
    }
}
