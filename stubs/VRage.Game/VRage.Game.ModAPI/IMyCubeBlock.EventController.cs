// Engine stand-in: a block's grid, its grid changes and whether it works.
using System;
using VRage.ModAPI;

namespace VRage.Game.ModAPI
{
    public partial interface IMyCubeBlock : IMyEntity
    {
        IMyCubeGrid CubeGrid { get; }

        bool IsWorking { get; }

        bool IsMovedBySplit { get; }

        /// <summary>Raised with the grid the block was on before.</summary>
        event Action<IMyCubeGrid> CubeGridChanged;
    }
}
