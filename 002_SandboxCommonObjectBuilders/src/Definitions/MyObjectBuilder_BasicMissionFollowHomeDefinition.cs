using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
	[ProtoContract]
	[MyObjectBuilderDefinition]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public class MyObjectBuilder_BasicMissionFollowHomeDefinition : MyObjectBuilder_ComponentDefinitionBase
	{
		[ProtoMember(1)]
		public long UniqueSelectionId;
		[ProtoMember(3)]
		public float MinimalMinRange;
		[ProtoMember(5)]
		public float MaximalMinRange;
		[ProtoMember(7)]
		public float DefaultMinRange;
		[ProtoMember(9)]
		public float MinimalMaxRange;
		[ProtoMember(11)]
		public float MaximalMaxRange;
		[ProtoMember(13)]
		public float DefaultMaxRange;
	}
}
