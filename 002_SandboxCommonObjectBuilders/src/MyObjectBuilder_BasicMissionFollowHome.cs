/*
 * Holds the settings and state of a follow-home mission component. It stores a range from MinRange
 * to MaxRange, a wander switch and the home position. It also stores the chosen GPS or beacon
 * target and the waypoints toward home and for the next wander step.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
using VRage;
using VRage.Game.ObjectBuilders.AI;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
	[MyObjectBuilderDefinition]
	[ProtoContract]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public class MyObjectBuilder_BasicMissionFollowHome : MyObjectBuilder_ComponentBase
	{
		[ProtoMember(1)]
		public float MinRange;

		[ProtoMember(3)]
		public float MaxRange;

		[ProtoMember(5)]
		public bool IsWanderEnabled;

		/// <summary>
		/// Being an int?, this lets "no hash stored" be told apart from a hash of zero.
		/// </summary>
		[ProtoMember(7)]
		[Nullable]
		public int? SelectedGpsHash;

		[ProtoMember(9)]
		public long SelectedBeaconEntityId;

		/// <summary>
		/// Both waypoints may be null. DefaultValue(null) lets the XML serializer leave them out
		/// when unset.
		/// </summary>
		[ProtoMember(13)]
		[Serialize(MyObjectFlags.DefaultZero)]
		[DefaultValue(null)]
		public MyObjectBuilder_AutopilotWaypoint HomeTargetWaypoint;

		[ProtoMember(15)]
		[Serialize(MyObjectFlags.DefaultZero)]
		[DefaultValue(null)]
		public MyObjectBuilder_AutopilotWaypoint NextWanderWaypoint;

		[ProtoMember(17)]
		public Vector3D HomePosition;

		[ProtoMember(20)]
		[Nullable]
		public GpsInfo? SelectedGpsHashNew;
	}
}
