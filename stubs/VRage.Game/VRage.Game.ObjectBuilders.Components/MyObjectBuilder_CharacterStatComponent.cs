// Engine stand-in: the builder of a character's stat component (its definition is named by the subtype).
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace VRage.Game.ObjectBuilders.Components
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_CharacterStatComponent : MyObjectBuilder_ComponentBase
    {
    }
}
