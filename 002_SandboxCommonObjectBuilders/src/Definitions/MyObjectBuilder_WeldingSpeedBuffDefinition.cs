/*
 * Declares a definition type with no members of its own, inheriting all data from
 * MyObjectBuilder_SurvivalBuffBaseDefinition; its attributes enable protobuf serialization and
 * name a pregenerated XML serializer assembly.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [MyObjectBuilderDefinition(null, null)]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_WeldingSpeedBuffDefinition : MyObjectBuilder_SurvivalBuffBaseDefinition
    {
    }
}
