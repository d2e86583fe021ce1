using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ChatBroadcastEntityComponent : MyObjectBuilder_ComponentBase
    {
        [ProtoMember(1)] public int BroadcastTarget;
        [ProtoMember(2)] public bool UseAntenna;
        [ProtoMember(3)] public string CustomName;
        [ProtoMember(4)] public List<string> Messages;
    }
}
