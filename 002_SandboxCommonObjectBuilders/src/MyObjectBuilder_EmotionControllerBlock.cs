/*
 * Member-free builder type for the emotion controller block, so its serialized data comes entirely
 * from the inherited MyObjectBuilder_FunctionalBlock members.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;
namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinitionAttribute(null, null)]
    [ProtoContract(UseProtoMembersOnly = false)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EmotionControllerBlock : MyObjectBuilder_FunctionalBlock
    {
    }
}
