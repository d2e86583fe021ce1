/*
 * Serializable component definition for the emotion controller; it declares no members and only
 * attaches the ProtoBuf and XML serializer attributes to its base type.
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
    public class MyObjectBuilder_EmotionControllerComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
    }
}
