// Engine stand-in: the mod interface of the defensive combat block.
namespace Sandbox.ModAPI
{
    public partial interface IMyDefensiveCombatBlock : IMyFunctionalBlock, Ingame.IMyDefensiveCombatBlock { }
}
