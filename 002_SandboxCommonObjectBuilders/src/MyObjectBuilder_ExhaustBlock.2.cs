/*
 * Declares a ProtoBuf- and XML-serializable save type that adds no fields, so it stores only what
 * MyObjectBuilder_FunctionalBlock declares.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders;

[ProtoContract]
[MyObjectBuilderDefinition(null, null)]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
public class MyObjectBuilder_ExhaustBlock : MyObjectBuilder_FunctionalBlock
{
}
