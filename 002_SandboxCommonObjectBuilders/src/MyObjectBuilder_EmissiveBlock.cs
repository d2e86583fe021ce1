/*
 * Gives the emissive block its own builder type for XML and protobuf serialization. It adds no
 * members to the inherited MyObjectBuilder_CubeBlock state.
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
    public class MyObjectBuilder_EmissiveBlock : MyObjectBuilder_CubeBlock
    {
    }
}
