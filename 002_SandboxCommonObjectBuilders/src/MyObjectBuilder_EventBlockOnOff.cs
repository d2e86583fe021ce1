/*
 * Serializable component builder that declares no fields, so only the state of
 * MyObjectBuilder_ComponentBase is saved and loaded.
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
    public class MyObjectBuilder_EventBlockOnOff : MyObjectBuilder_ComponentBase
    {
    }
}
