// Engine stand-in: the mod interface of a piston.
using System;

namespace Sandbox.ModAPI
{
    public partial interface IMyPistonBase : IMyFunctionalBlock
    {
        /// <summary>The position as a fraction of the travel between the limits.</summary>
        float NormalizedPosition { get; }

        /// <summary>The piston, its previous and its new normalized position.</summary>
        event Action<IMyPistonBase, float, float> NormalizedPositionChanged;
    }
}
