/*
 * Declares a serializable datapad definition builder that adds no members and carries only the
 * physical item definition builder's data.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
	/// <summary>
	/// XML serialization looks for the named pregenerated serializer assembly instead of generating
	/// one at runtime.
	/// </summary>
	[ProtoContract]
	[MyObjectBuilderDefinition(null,null)]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public class MyObjectBuilder_DatapadDefinition : VRage.Game.MyObjectBuilder_PhysicalItemDefinition
	{
	}
}
