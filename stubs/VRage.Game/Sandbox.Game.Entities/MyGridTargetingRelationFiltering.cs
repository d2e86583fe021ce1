// Engine stand-in: which relations a grid's targeting takes aim at.
using System;

namespace Sandbox.Game.Entities
{
    [Flags]
    public enum MyGridTargetingRelationFiltering : byte
    {
        None = 0, Enemy = 1, Neutral = 2, EnemyAndNeutral = Enemy | Neutral,
    }
}
