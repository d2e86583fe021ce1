/*
 * Declares a functional-block object builder with no extra fields; XML serializers come from the
 * named pregenerated assembly.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_OreDetector : MyObjectBuilder_FunctionalBlock
    { }
}
