// Engine stand-in: the intercept attack pattern, as scripts see it.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyOffensiveCombatIntercept { }
}
