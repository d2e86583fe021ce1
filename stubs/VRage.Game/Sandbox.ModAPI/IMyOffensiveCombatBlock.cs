// Engine stand-in: the mod interface of the offensive combat block.
namespace Sandbox.ModAPI
{
    public partial interface IMyOffensiveCombatBlock : IMyFunctionalBlock, Ingame.IMyOffensiveCombatBlock
    {
        void SetSearchLocked(bool locked, object by);
    }
}
