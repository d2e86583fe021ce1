// Engine stand-in: the definition of a hand item by its id.
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        public MyHandItemDefinition TryGetHandItemDefinition(ref MyDefinitionId id) => GetDefinition<MyHandItemDefinition>(id);
    }
}
