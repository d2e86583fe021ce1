using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
	/// <summary>
	/// A copied autopilot setup: the flight mode, the waypoints and the block it was copied from.
	/// </summary>
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	[ProtoContract]
	[MyObjectBuilderDefinition]
	public class MyObjectBuilder_AutopilotClipboard : MyObjectBuilder_Base
	{
		[ProtoMember(1)]
		public int FlightMode;

		[ProtoMember(3)]
		public List<MyObjectBuilder_AutopilotWaypoint> Waypoints;

		[ProtoMember(5)]
		public long RemoteEntityId;
	}
}
