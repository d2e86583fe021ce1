// Engine stand-in: the builder of a humanoid bot (the type id of humanoid bot definitions).
using VRage.ObjectBuilders;

namespace VRage.Game.ObjectBuilders.AI.Bot
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_HumanoidBot : MyObjectBuilder_Base
    {
    }
}
