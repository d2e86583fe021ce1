using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
	[ProtoContract]
	[MyObjectBuilderDefinition]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public class MyObjectBuilder_OffensiveCombatStayAtRangeDefinition : MyObjectBuilder_ComponentDefinitionBase
	{
		[ProtoMember(1)]
		public float MinMinimalDistance;
		[ProtoMember(3)]
		public float MaxMinimalDistance;
		[ProtoMember(5)]
		public float DefaultMinimalDistance;
		[ProtoMember(7)]
		public float MinMaximalDistance;
		[ProtoMember(9)]
		public float MaxMaximalDistance;
		[ProtoMember(11)]
		public float DefaultMaximalDistance;
		[ProtoMember(13)]
		public long UniqueSelectionId;
		[ProtoMember(15)]
		public int UpdateIntervalInFrames;
		[ProtoMember(17)]
		public float EvasiveManeuverDistance;
		[ProtoMember(19)]
		public float AngleAllowedToShoot;
	}
}
