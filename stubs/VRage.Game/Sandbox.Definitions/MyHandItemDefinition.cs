// Engine stand-in: the definition of an item a character holds in its hands.
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_HandItemDefinition))]
    public partial class MyHandItemDefinition : MyDefinitionBase
    {
    }
}
