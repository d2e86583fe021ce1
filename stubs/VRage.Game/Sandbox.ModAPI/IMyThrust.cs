// Engine stand-in: the mod interface of a thruster.
using System;

namespace Sandbox.ModAPI
{
    public partial interface IMyThrust : IMyFunctionalBlock, Ingame.IMyThrust
    {
        float CurrentThrustPercentage { get; }

        event Action<Ingame.IMyThrust, float, float> ThrustChanged;
    }
}
