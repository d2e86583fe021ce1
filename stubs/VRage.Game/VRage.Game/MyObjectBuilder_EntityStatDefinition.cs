// Engine stand-in: the builder of an entity stat's definition.
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_EntityStatDefinition : MyObjectBuilder_DefinitionBase
    {
        public float MinValue;

        public float MaxValue = 100f;

        public float DefaultValue = 100f;
    }
}
