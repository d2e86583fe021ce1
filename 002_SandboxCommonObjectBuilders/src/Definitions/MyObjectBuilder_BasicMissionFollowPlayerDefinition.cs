using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
	[ProtoContract]
	[MyObjectBuilderDefinition]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public class MyObjectBuilder_BasicMissionFollowPlayerDefinition : MyObjectBuilder_ComponentDefinitionBase
	{
		[ProtoMember(1)]
		public long UniqueSelectionId;
		[ProtoMember(3)]
		public int MinFollowDistance;
		[ProtoMember(5)]
		public int MaxFollowDistance;
		[ProtoMember(7)]
		public int DefaultFollowDistance;
	}
}
