using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
	/// <summary>
	/// The flight movement block keeps its autopilot state in its components; the block itself
	/// adds nothing to the functional block.
	/// </summary>
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	[ProtoContract]
	[MyObjectBuilderDefinition]
	public class MyObjectBuilder_FlightMovementBlock : MyObjectBuilder_FunctionalBlock
	{
	}
}
