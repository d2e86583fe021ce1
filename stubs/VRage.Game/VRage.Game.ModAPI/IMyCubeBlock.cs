// Engine stand-in: the mod interface of a block: its place in the grid, its grid changes, whether it functions and works, and how a user stands to its owner.
using System;
using VRage.ModAPI;

namespace VRage.Game.ModAPI
{
    public interface IMyCubeBlock : IMyEntity
    {
        IMySlimBlock SlimBlock { get; }

        bool IsFunctional { get; }

        IMyCubeGrid CubeGrid { get; }

        bool IsWorking { get; }

        bool IsMovedBySplit { get; }

        /// <summary>Raised with the grid the block was on before.</summary>
        event Action<IMyCubeGrid> CubeGridChanged;

        MyRelationsBetweenPlayerAndBlock GetUserRelationToOwner(long identityId, MyRelationsBetweenPlayerAndBlock defaultNoUser);
    }
}
