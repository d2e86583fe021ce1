/*
 * Empty per-instance builder for the salvage service component; it adds no fields to
 * MyObjectBuilder_ComponentBase.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SalvageServiceComponent : MyObjectBuilder_ComponentBase
    {
    }
}
