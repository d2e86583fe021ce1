/*
 * Serializable component builder with no fields of its own; its stored state is whatever
 * MyObjectBuilder_ComponentBase holds.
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
    public class MyObjectBuilder_EventBlockAddedRemoved : MyObjectBuilder_ComponentBase
    {
    }
}
