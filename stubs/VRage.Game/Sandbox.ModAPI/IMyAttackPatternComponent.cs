// Engine stand-in: an attack pattern of the offensive combat block.
namespace Sandbox.ModAPI
{
    public partial interface IMyAttackPatternComponent
    {
        bool IsSelected { get; set; }
        bool HasEnemy { get; }
    }
}
