/*
 * Declares an object builder with no fields of its own, marked for protobuf and XML serialization,
 * so it saves only what its base component builder holds.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_NewSolarGameLogicComponent : MyObjectBuilder_ComponentBase
    {
    }
}
