// Engine stand-in: the enemy search of a combat block.
using System;
using VRage.ModAPI;

namespace Sandbox.ModAPI
{
    public partial interface IMySearchEnemyComponent
    {
        IMyEntity FoundEnemy { get; }
        event Action<IMyEntity> SearchComplete;
        event Action<IMyEntity, IMyEntity, bool> TargetChanged;
    }
}
