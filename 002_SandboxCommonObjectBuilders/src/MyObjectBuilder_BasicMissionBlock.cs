/*
 * Saves a functional block's selected mission as a long under protobuf tag 7, on top of the
 * functional block's own saved fields.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	[ProtoContract]
	[MyObjectBuilderDefinition]
	public class MyObjectBuilder_BasicMissionBlock : MyObjectBuilder_FunctionalBlock
	{
		[ProtoMember(7)]
		public long SelectedMission;
	}
}
