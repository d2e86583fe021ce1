/*
 * Declares a builder subtype of MyObjectBuilder_FunctionalBlock that has no fields of its own.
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
    /// The attributes register it for protobuf-net and for XmlSerializer, which loads the named
    /// pregenerated serializer assembly instead of generating one.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_PathRecorderBlock : MyObjectBuilder_FunctionalBlock
    {
    }
}
