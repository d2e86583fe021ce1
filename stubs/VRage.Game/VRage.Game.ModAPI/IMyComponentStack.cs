// Engine stand-in: the components a block is built of, and its integrity.
using System;

namespace VRage.Game.ModAPI
{
    public interface IMyComponentStack
    {
        bool IsBuilt { get; }

        float IntegrityRatio { get; }

        /// <summary>The stack, its previous and its new integrity.</summary>
        event Action<IMyComponentStack, float, float> IntegrityChanged;
    }
}
