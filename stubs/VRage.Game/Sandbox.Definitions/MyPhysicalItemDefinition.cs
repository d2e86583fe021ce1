// Engine stand-in: the definition of an item that can be held in an inventory.
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyPhysicalItemDefinition : MyDefinitionBase
    {
    }
}
