/*
 * Serializable definition for an emotion controller block, which adds a required power input and a
 * resource sink group name to the functional block definition, each under its own ProtoBuf tag.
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
    public class MyObjectBuilder_EmotionControllerBlockDefinition : MyObjectBuilder_FunctionalBlockDefinition
    {
        [ProtoMember(2)]
        public float RequiredPowerInput;

        [ProtoMember(4)]
        public string ResourceSinkGroup;
    }
}
