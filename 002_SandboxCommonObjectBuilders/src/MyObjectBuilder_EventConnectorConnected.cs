/*
 * Serializable component builder that declares no fields, so its saved form is just the
 * MyObjectBuilder_ComponentBase state.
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
    public class MyObjectBuilder_EventConnectorConnected : MyObjectBuilder_ComponentBase
    {
    }
}
