// Engine stand-in: a cockpit's definition.
namespace Sandbox.Definitions
{
    public partial class MyCockpitDefinition : MyCubeBlockDefinition
    {
        public bool IsPressurized;
    }
}
