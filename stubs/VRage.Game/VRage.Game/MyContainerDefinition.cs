// Engine stand-in: the components that every entity of this id is made with; kept apart from the entity's own definition of the same id.
using System.Collections.Generic;
using VRage.Game.Definitions;

namespace VRage.Game
{
    [MyDefinitionType(typeof(MyObjectBuilder_ContainerDefinition))]
    public partial class MyContainerDefinition : MyDefinitionBase
    {
        public List<MyObjectBuilder_ContainerDefinition.DefaultComponentBuilder> DefaultComponents;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            DefaultComponents = ((MyObjectBuilder_ContainerDefinition)builder).DefaultComponents;
        }
    }
}
