// Engine stand-in: what reports the distance to the target it has locked.
using System;
using VRage.Game.Entity;

namespace VRage.Game.Components.Interfaces
{
    public partial interface IMyDistanceToLockedTarget
    {
        /// <summary>The entity that locks (a block, or a character).</summary>
        MyEntity Entity { get; }

        float DistanceToLockedTarget { get; }

        event Action<IMyDistanceToLockedTarget, float, float> DistanceToLockedTargetChanged;
    }
}
