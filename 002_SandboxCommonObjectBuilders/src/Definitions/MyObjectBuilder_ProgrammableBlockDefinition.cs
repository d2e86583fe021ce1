/*
 * Extends the functional-block definition data with one text field, written under protobuf tag 1
 * and as XML.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions;

[ProtoContract]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
[MyObjectBuilderDefinition(null, null)]
public class MyObjectBuilder_ProgrammableBlockDefinition : MyObjectBuilder_FunctionalBlockDefinition
{
	[ProtoMember(1)]
	public string ResourceSinkGroup;
}
