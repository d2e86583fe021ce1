// Engine stand-in: how a prefab is spawned.
using System;

namespace VRage.Game.ModAPI
{
    [Flags]
    public enum SpawningOptions
    {
        None = 0,
        RotateFirstCockpitTowardsDirection = 1,
        SpawnRandomCargo = 2,
        DisableDampeners = 4,
        TurnOffReactors = 16,
        UseGridOrigin = 64,
        SetAuthorship = 128,
        ReplaceColor = 256,
        SetRandomColor = 512,
        UseOnlyWorldMatrix = 1024,
        RandomizedPaint = 2048,
        DisableRandomizedPaint = 4096,
        EnableNpcResources = 8192,
        EnableNPCResources = EnableNpcResources
    }
}
