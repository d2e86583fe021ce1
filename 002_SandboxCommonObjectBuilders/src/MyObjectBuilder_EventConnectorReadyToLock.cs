/*
 * Fieldless serializable component builder whose stored state comes only from
 * MyObjectBuilder_ComponentBase, registered through MyObjectBuilderDefinition.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EventConnectorReadyToLock : MyObjectBuilder_ComponentBase
    {
    }
}
