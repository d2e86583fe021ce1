/*
 * Fieldless component builder with the protobuf and XML serializer attributes but without a
 * MyObjectBuilderDefinition attribute.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EventCargoFilledEntityComponent : MyObjectBuilder_ComponentBase
    {
    }
}
