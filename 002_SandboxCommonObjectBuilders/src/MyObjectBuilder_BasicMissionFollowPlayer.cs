using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	[ProtoContract]
	[MyObjectBuilderDefinition]
	public class MyObjectBuilder_BasicMissionFollowPlayer : MyObjectBuilder_ComponentBase
	{
		[ProtoMember(1)]
		public bool IsFollowing;

		[ProtoMember(3)]
		public float FollowDistance;

		[ProtoMember(5)]
		public long FollowedPlayerIdentityId;
	}
}
