// Engine stand-in: container types found by name.
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        public MyContainerTypeDefinition GetContainerTypeDefinition(string containerName) =>
            GetDefinition<MyContainerTypeDefinition>(new MyDefinitionId(typeof(MyObjectBuilder_ContainerTypeDefinition), containerName));
    }
}
