// Engine stand-in: a cockpit's definition.
namespace Sandbox.Definitions
{
    public partial class MyCockpitDefinition : MyShipControllerDefinition
    {
        public bool IsPressurized;
    }
}
