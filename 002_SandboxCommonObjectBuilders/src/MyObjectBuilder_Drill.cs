/*
 * Gives the drill block its own builder type for XML and protobuf serialization. It adds no
 * members, so it carries only the inherited MyObjectBuilder_FunctionalBlock state.
 */
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;
using ProtoBuf;
using Sandbox.Common.ObjectBuilders;
namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinitionAttribute(null, null)]
    [ProtoContract(UseProtoMembersOnly = false)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_Drill : MyObjectBuilder_FunctionalBlock
    {
    }
}
