using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EventStoredPower : MyObjectBuilder_ComponentBase
    {
    }
}
