// Engine stand-in: a ship controller's definition: whether it controls the ship (a seat does not).
namespace Sandbox.Definitions
{
    public partial class MyShipControllerDefinition : MyCubeBlockDefinition
    {
        public bool EnableShipControl;
    }
}
