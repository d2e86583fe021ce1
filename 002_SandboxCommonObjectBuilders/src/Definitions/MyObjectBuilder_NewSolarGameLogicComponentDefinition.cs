/*
 * Solar panel component definition data, carried through protobuf and XML: optional pivot points,
 * a panel orientation vector and a two-sided flag.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
	[ProtoContract]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	[MyObjectBuilderDefinition]
	public class MyObjectBuilder_NewSolarGameLogicComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
	{
		/// <summary>
		/// Stays null when no pivots are given.
		/// </summary>
		[ProtoMember(11)]
		[XmlArrayItem("Vector3")]
		public Vector3[] Pivots;

		[ProtoMember(1)]
		public Vector3 PanelOrientation = new Vector3(0f, 0f, 0f);

		[ProtoMember(4)]
		public bool TwoSidedPanel = true;
	}
}
