// Engine stand-in: what keeps a lighting logic's settings in sync (the lighting component): the synced values the logic follows.
using VRage.Sync;
using VRageMath;

namespace Sandbox.Game.Entities.Interfaces
{
    public partial interface IMyLightingLogicSync
    {
        Sync<Color, SyncDirection.BothWays> LightColorSync { get; }
        Sync<float, SyncDirection.BothWays> LightRadiusSync { get; }
        Sync<float, SyncDirection.BothWays> LightFalloffSync { get; }
        Sync<float, SyncDirection.BothWays> IntensitySync { get; }
        Sync<float, SyncDirection.BothWays> LightOffsetSync { get; }
        Sync<float, SyncDirection.BothWays> BlinkIntervalSecondsSync { get; }
        Sync<float, SyncDirection.BothWays> BlinkLengthSync { get; }
        Sync<float, SyncDirection.BothWays> BlinkOffsetSync { get; }
    }
}
