/*
 * Component definition builder for the cockpit-occupied event, carrying only a long
 * UniqueSelectionId that ProtoBuf serializes under tag 1, with no logic.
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
    public class MyObjectBuilder_EventCockpitOccupiedDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)]
        public long UniqueSelectionId;
    }
}
