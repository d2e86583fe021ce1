/*
 * Declares an empty builder type for a functional block, adding no fields to
 * MyObjectBuilder_FunctionalBlock.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// Protobuf writes only ProtoMember-marked members, so this type contributes no serialized
    /// data.
    /// </summary>
    [ProtoContract(UseProtoMembersOnly = true)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_OffensiveCombatBlock : MyObjectBuilder_FunctionalBlock
    {
    }
}
