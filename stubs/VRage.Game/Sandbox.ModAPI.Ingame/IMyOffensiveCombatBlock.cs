// Engine stand-in: the script interface of the offensive combat block.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyOffensiveCombatBlock
    {
        IMySearchEnemyComponent SearchEnemyComponent { get; }
    }
}
