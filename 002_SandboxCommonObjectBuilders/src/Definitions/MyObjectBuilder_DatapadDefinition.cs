/*
 * Serializable definition builder for datapad items; it declares no members and only attaches
 * ProtoBuf and XML serializer attributes to its base definition.
 */
using System.Runtime.CompilerServices;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using System.Xml.Serialization;
using ProtoBuf;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [MyObjectBuilderDefinition(null, null)]
    public class MyObjectBuilder_DatapadDefinition : MyObjectBuilder_PhysicalItemDefinition
    {
    }
}
