using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ConveyorEndpointComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)] public bool AllowSelfPulling;
        [ProtoMember(2)] public MyObjectBuilder_InventoryComponentDefinition.InventoryConstraintDefinition PullConstraint;
        [ProtoMember(3)] public MyObjectBuilder_InventoryComponentDefinition.InventoryConstraintDefinition PushConstraint;
    }
}
