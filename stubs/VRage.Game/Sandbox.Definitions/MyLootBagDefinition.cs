// Engine stand-in: the definition of the bag that items left over are dropped in.
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyLootBagDefinition : MyDefinitionBase
    {
        public MyDefinitionId ContainerDefinition;

        public float Health;
    }
}
