// Engine stand-in: what holds stored power (a battery, a capacitor component).
using System;

namespace Sandbox.ModAPI
{
    public partial interface IMyStoredPowerRatio
    {
        float StoredPowerRatio { get; }

        event Action<IMyStoredPowerRatio, float, float> StoredPowerRatioChanged;
    }
}
