// Engine stand-in: the mod interface of a grid.
using System;
using VRage.ModAPI;
using VRageMath;

namespace VRage.Game.ModAPI
{
    public partial interface IMyCubeGrid : IMyEntity
    {
        float Speed { get; }

        Vector3 NaturalGravity { get; }

        bool IsBlockTrasferInProgress { get; }

        event Action<IMyCubeGrid> SpeedChanged;

        event Action<IMyCubeGrid> OnNaturalGravityChanged;

        event Action<IMySlimBlock> OnBlockAdded;

        event Action<IMySlimBlock> OnBlockRemoved;

        bool IsInSameLogicalGroupAs(IMyCubeGrid other);
    }
}
