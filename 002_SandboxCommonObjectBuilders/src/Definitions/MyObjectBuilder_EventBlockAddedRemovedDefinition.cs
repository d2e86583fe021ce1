/*
 * Component definition builder for the block added or removed event that holds one long
 * UniqueSelectionId under ProtoBuf tag 1 and has no logic.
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
    public class MyObjectBuilder_EventBlockAddedRemovedDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)]
        public long UniqueSelectionId;
    }
}
