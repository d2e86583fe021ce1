// Engine stand-in: the definition of the random cargo component: the container type it fills its inventory from.
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_RandomCargoEntityComponentDefinition))]
    public partial class MyRandomCargoEntityComponentDefinition : MyComponentDefinitionBase
    {
        public string ContainerType;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            ContainerType = ((MyObjectBuilder_RandomCargoEntityComponentDefinition)builder).ContainerType;
        }
    }
}
