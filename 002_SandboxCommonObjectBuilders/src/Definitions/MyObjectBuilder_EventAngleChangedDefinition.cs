/*
 * Component definition builder for the angle-changed event that holds one long UniqueSelectionId,
 * serialized under ProtoBuf tag 1; it adds no logic of its own.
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
    public class MyObjectBuilder_EventAngleChangedDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)]
        public long UniqueSelectionId;
    }
}
