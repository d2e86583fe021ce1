/*
 * Declares a definition type with no members of its own, so all its data comes from
 * MyObjectBuilder_EngineerToolBaseDefinition; its attributes register it for protobuf and name a
 * pregenerated XML serializer assembly.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [MyObjectBuilderDefinition(null, null)]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_WelderDefinition : MyObjectBuilder_EngineerToolBaseDefinition
    {
    }
}
