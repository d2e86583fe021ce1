// Engine stand-in: a container type: the items (and amounts) that fill a cargo container of the type.
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_ContainerTypeDefinition))]
    public partial class MyContainerTypeDefinition : MyDefinitionBase
    {
        public MyObjectBuilder_ContainerTypeDefinition.ContainerTypeItem[] Items = new MyObjectBuilder_ContainerTypeDefinition.ContainerTypeItem[0];

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            Items = ((MyObjectBuilder_ContainerTypeDefinition)builder).Items ?? Items;
        }
    }
}
