/*
 * Fieldless serializable component builder that has the protobuf contract and XML serializer
 * attributes but no MyObjectBuilderDefinition attribute.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EventBlockIntegrity : MyObjectBuilder_ComponentBase
    {
    }
}
