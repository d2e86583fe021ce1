/*
 * Declares a ProtoBuf- and XML-serializable save type adding nothing to
 * MyObjectBuilder_PistonBase, so its saved state is the base type's.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders;

[ProtoContract]
[MyObjectBuilderDefinition(null, null)]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
public class MyObjectBuilder_ExtendedPistonBase : MyObjectBuilder_PistonBase
{
}
