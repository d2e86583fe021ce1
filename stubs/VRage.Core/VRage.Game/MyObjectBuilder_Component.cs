// Engine stand-in: the builder of a component item (the parts blocks are built of).
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_Component : MyObjectBuilder_PhysicalObject
    {
    }
}
