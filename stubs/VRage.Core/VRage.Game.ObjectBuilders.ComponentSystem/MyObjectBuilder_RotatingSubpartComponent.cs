// Engine stand-in: the builder of a rotating subpart of a block (its subtype names the subpart).
using ProtoBuf;
using VRage.ObjectBuilders;

namespace VRage.Game.ObjectBuilders.ComponentSystem
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_RotatingSubpartComponent : MyObjectBuilder_ComponentBase
    {
    }
}
