// Engine stand-in: a source of exposure that the hazard exposure component applies to receivers.
using VRage.Utils;

namespace Sandbox.ModAPI
{
    public partial interface IMyHazardSource
    {
        MyStringHash StatId { get; }

        MyStringHash DamageType { get; }

        bool IgnoresSheltering { get; }

        bool IsExposureScalingNeeded { get; }

        float GetCurrentExposure(IMyHazardReceiver receiver);
    }
}
