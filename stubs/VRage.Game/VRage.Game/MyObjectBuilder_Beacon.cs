// Engine stand-in: the builder of a beacon block.
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_Beacon : MyObjectBuilder_FunctionalBlock
    {
    }
}
