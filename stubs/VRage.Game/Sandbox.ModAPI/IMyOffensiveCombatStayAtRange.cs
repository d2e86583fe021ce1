// Engine stand-in: an attack pattern of the offensive combat block.
namespace Sandbox.ModAPI
{
    public partial interface IMyOffensiveCombatStayAtRange : IMyAttackPatternComponent { }
}
