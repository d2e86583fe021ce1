// Engine stand-in: an attack pattern of the offensive combat block, as scripts see it.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyOffensiveCombatHitAndRun { }
}
