/*
 * Declares a builder subtype of MyObjectBuilder_ComponentBase that adds no fields.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Game.ObjectBuilders.Definitions;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// ProtoContract makes it a protobuf-net contract, but it declares no ProtoMember fields, so
    /// only inherited members can carry data.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_PathRecorderComponent : MyObjectBuilder_ComponentBase
    {
    }
}
