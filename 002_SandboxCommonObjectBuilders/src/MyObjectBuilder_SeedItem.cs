/*
 * Declares a physical-object builder that adds no fields of its own, so only the state inherited
 * from MyObjectBuilder_PhysicalObject is serialized.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SeedItem : MyObjectBuilder_PhysicalObject
    {
    }
}
