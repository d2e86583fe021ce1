// Engine stand-in: the mod interface of a grid.
using System;
using System.Collections.Generic;
using Sandbox.Game.Entities;
using VRage.ModAPI;
using VRageMath;

namespace VRage.Game.ModAPI
{
    public interface IMyCubeGrid : IMyEntity, Ingame.IMyCubeGrid
    {
        float Speed { get; }

        Vector3 NaturalGravity { get; }

        bool IsBlockTrasferInProgress { get; }

        event Action<IMyCubeGrid> SpeedChanged;

        event Action<IMyCubeGrid> OnNaturalGravityChanged;

        event Action<IMySlimBlock> OnBlockAdded;

        event Action<IMySlimBlock> OnBlockRemoved;

        bool IsInSameLogicalGroupAs(IMyCubeGrid other);

        IEnumerable<T> GetFatBlocks<T>() where T : MyCubeBlock;

        bool IsStatic { get; }

        event Action<IMyCubeGrid, bool> OnIsStaticChanged;
    }
}
