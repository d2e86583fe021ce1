// Engine stand-in: the definition of an item that can be held in an inventory.
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_PhysicalItemDefinition))]
    public partial class MyPhysicalItemDefinition : MyDefinitionBase
    {
    }
}
