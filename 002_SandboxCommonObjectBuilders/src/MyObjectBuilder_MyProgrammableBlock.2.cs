/*
 * Declares an empty builder type for a functional block; all its data comes from
 * MyObjectBuilder_FunctionalBlock.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// With UseProtoMembersOnly set, only ProtoMember-marked members are written, and none are
    /// added here.
    /// </summary>
    [ProtoContract(UseProtoMembersOnly = true)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_MyProgrammableBlock : MyObjectBuilder_FunctionalBlock
    {
    }
}
