// Engine stand-in: the mod interface of a block (a block as scripts see it too): its place in the grid, its grid changes, whether it functions, and how a user stands to its owner.
using System;
using VRage.ModAPI;

namespace VRage.Game.ModAPI
{
    public interface IMyCubeBlock : IMyEntity, Ingame.IMyCubeBlock
    {
        IMySlimBlock SlimBlock { get; }

        bool IsFunctional { get; }

        IMyCubeGrid CubeGrid { get; }

        bool IsMovedBySplit { get; }

        /// <summary>Raised with the grid the block was on before.</summary>
        event Action<IMyCubeGrid> CubeGridChanged;

        MyRelationsBetweenPlayerAndBlock GetUserRelationToOwner(long identityId, MyRelationsBetweenPlayerAndBlock defaultNoUser);
    }
}
