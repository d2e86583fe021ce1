/*
 * Holds the saved state of one autopilot waypoint: its position, name, orientation matrices,
 * toolbar actions and tuning flags. It is written both as XML and as protobuf. The constructor
 * starts Actions and Indexes as empty lists. Remap passes the remap helper on to each non-null
 * action, so every toolbar item applies the same remapping.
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
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	[ProtoContract]
	[MyObjectBuilderDefinition]
	public class MyObjectBuilder_AutopilotWaypoint : MyObjectBuilder_Base
	{
		/// <summary>
		/// Protobuf tags are not consecutive. Each number identifies its field in saved data, so
		/// changing a number stops data written under the old one from loading into that field.
		/// </summary>
		[ProtoMember(1)]
		public Vector3D Coords;

		[ProtoMember(4)]
		public string Name;

		/// <summary>
		/// The list may hold null entries, so Remap calls each item through a null-conditional.
		/// </summary>
		[ProtoMember(7)]
		[DefaultValue(null)]
		[DynamicNullableObjectBuilderItem]
		[Serialize(MyObjectFlags.DefaultZero)]
		[XmlArrayItem("MyObjectBuilder_ToolbarItem", Type = typeof(MyAbstractXmlSerializer<MyObjectBuilder_ToolbarItem>))]
        public List<MyObjectBuilder_ToolbarItem> Actions;

		[ProtoMember(10)]
		[DefaultValue(null)]
		[Serialize(MyObjectFlags.DefaultZero)]
		public List<int> Indexes;

		[ProtoMember(14)]
		public bool Draw;

		[ProtoMember(18)]
		public bool ForceRotation;

		[ProtoMember(25)]
		public long RelatedEntityId;

		[ProtoMember(29)]
		public MyPositionAndOrientation Matrix;

		[ProtoMember(30)]
		[DefaultValue(null)]
		[Serialize(MyObjectFlags.DefaultZero)]
		public MyPositionAndOrientation? RelatedMatrixCurrent;

		[ProtoMember(31)]
		public MyPositionAndOrientation RelatedEntityMatrix;

		[ProtoMember(34)]
		public Vector3D RelatedEntityWorldOffset;

		/// <summary>
		/// Starts at 1 rather than 0, so a waypoint whose saved data lacks this field keeps a
		/// neutral multiplier.
		/// </summary>
		[ProtoMember(37)]
		public float StoppingTimeMultiplier = 1f;

		[ProtoMember(40)]
		public bool AdaptiveRotationSpeed;

		[ProtoMember(43)]
		public Vector3D AreaUp;

		[ProtoMember(46)]
		public bool SerializeForCopy;

		/// <summary>
		/// Like StoppingTimeMultiplier, this defaults to 1 so missing data does not leave a zero
		/// factor.
		/// </summary>
		[ProtoMember(49)]
		public float DistancePrecisionMultiplier = 1f;

		[ProtoMember(52)]
		public bool IsCorrectRotationNeeded;

		public MyObjectBuilder_AutopilotWaypoint()
		{
			Actions = new List<MyObjectBuilder_ToolbarItem>();
			Indexes = new List<int>();
		}

		public void Remap(IMyRemapHelper remapHelper)
		{
			// Actions is a public field that may be set to null after construction, so it is
			// checked before the loop.
			if (Actions != null)
			{
				for (int i = 0; i < Actions.Count; i++)
				{
					Actions[i]?.Remap(remapHelper);
				}
			}
		}
	}
}
