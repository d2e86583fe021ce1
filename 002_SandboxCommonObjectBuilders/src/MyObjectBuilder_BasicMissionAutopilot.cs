/*
 * Stores the state of a basic mission autopilot component: an integer mode, the list of waypoints
 * and the waypoint currently being pursued. Remap first runs the base component's remapping and
 * then passes the helper to every waypoint in the list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
using VRage;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRage.Serialization;

namespace Sandbox.Common.ObjectBuilders
{
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	[ProtoContract]
	[MyObjectBuilderDefinition]
	public class MyObjectBuilder_BasicMissionAutopilot : MyObjectBuilder_ComponentBase
	{
		[ProtoMember(1)]
		public int Mode;

		[ProtoMember(3)]
		[DynamicNullableObjectBuilderItem]
		[Serialize(MyObjectFlags.DefaultZero)]
		[XmlArrayItem("MyObjectBuilder_AutopilotWaypoint", Type = typeof(MyAbstractXmlSerializer<MyObjectBuilder_AutopilotWaypoint>))]
		public List<MyObjectBuilder_AutopilotWaypoint> Waypoints;

		/// <summary>
		/// This is null when no waypoint is current. DefaultValue(null) lets the XML serializer
		/// omit it in that case.
		/// </summary>
		[ProtoMember(5)]
		[DefaultValue(null)]
		[Serialize(MyObjectFlags.DefaultZero)]
		public MyObjectBuilder_AutopilotWaypoint CurrentWaypoint;

		public override void Remap(IMyRemapHelper remapHelper)
		{
			base.Remap(remapHelper);
			if (Waypoints != null)
			{
				foreach (MyObjectBuilder_AutopilotWaypoint waypoint in Waypoints)
				{
					waypoint.Remap(remapHelper);
				}
			}
		}
	}
}
