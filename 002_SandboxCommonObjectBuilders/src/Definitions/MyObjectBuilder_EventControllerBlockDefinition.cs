/*
 * Serializable definition for an event controller block that adds a resource sink group name and a
 * required power input to the functional block definition, serialized under ProtoBuf tags 1 and 3.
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
    public class MyObjectBuilder_EventControllerBlockDefinition : MyObjectBuilder_FunctionalBlockDefinition
    {
        [ProtoMember(1)]
        public string ResourceSinkGroup;

        [ProtoMember(3)]
        public float RequiredPowerInput;
    }
}
