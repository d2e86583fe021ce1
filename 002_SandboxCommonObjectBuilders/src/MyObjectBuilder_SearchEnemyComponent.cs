using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders
{
	/// <summary>
	/// The enemy search of a combat block: how it locks its target, the subsystem it aims at, and the
	/// target it had.
	/// </summary>
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	[ProtoContract]
	[MyObjectBuilderDefinition]
	public class MyObjectBuilder_SearchEnemyComponent : MyObjectBuilder_ComponentBase
	{
		[ProtoMember(1)]
		public byte TargetingLockOptions;

		[ProtoMember(3)]
		public MyStringHash SubsystemsToDestroy;

		[ProtoMember(5)]
		public long TargetEntityId;
	}
}
