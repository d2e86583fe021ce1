// Engine stand-in: the script interface of the defensive combat block.
using VRage.Game.ObjectBuilders.AI;

namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyDefensiveCombatBlock
    {
        GpsInfo? FleeGps { get; }
        IMySearchEnemyComponent SearchEnemyComponent { get; }
        void Flee();
    }
}
