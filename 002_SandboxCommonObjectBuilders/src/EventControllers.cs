using ProtoBuf;
using VRage;
using VRage.Game;
using VRage.ObjectBuilders;
using VRage.Game.ObjectBuilders.ComponentSystem;
using System.Xml.Serialization;
namespace Sandbox.Common.ObjectBuilders
{
	/// <summary>
	/// A notification that the angle of something has changed. 
	/// </summary>
	[ProtoContract]
	[MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EventAngleChanged : MyObjectBuilder_ComponentBase
	{
		/// <summary>The angle threshold in degrees that the component saves.</summary>
		[ProtoMember(1)]
		public float Angle;
	}

	/// <summary>
	/// Allows to detect block being added/removed from grid.
	/// </summary>
	[ProtoContract]
	[MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EventBlockAddedRemoved : MyObjectBuilder_ComponentBase
	{
	}

	/// <summary>
	/// Allows to detect block integrity changes.
	/// </summary>
	[ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EventBlockIntegrity : MyObjectBuilder_ComponentBase
	{
	}

	/// <summary>
	/// Notifies that someone toggled off/on state of the block.
	/// </summary>
	[ProtoContract]
	[MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EventBlockOnOff : MyObjectBuilder_ComponentBase
	{
	}

	/// <summary>
	/// Saved state for the cargo-filled event component. Like MyObjectBuilder_EventBlockIntegrity,
	/// it carries only ProtoContract and XmlSerializerAssembly and not MyObjectBuilderDefinition.
	/// Keep that attribute set as it is when editing the other classes here.
	/// </summary>
	[ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EventCargoFilledEntityComponent : MyObjectBuilder_ComponentBase
	{
	}

	/// <summary>
	/// Notifies whenever a cockpit is occupied
	/// </summary>
	[ProtoContract]
	[MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EventCockpitOccupied : MyObjectBuilder_ComponentBase
	{
	}

	/// <summary>
	/// Returns true when connector makes connection to another connector.
	/// </summary>
	[ProtoContract]
	[MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EventConnectorConnected : MyObjectBuilder_ComponentBase
	{
	}

	/// <summary>
	/// Saved state for the connector ready-to-lock event component. It declares no fields, so only
	/// the data kept by MyObjectBuilder_ComponentBase is serialized.
	/// </summary>
	[ProtoContract]
	[MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EventConnectorReadyToLock : MyObjectBuilder_ComponentBase
	{
	}

    /// <summary>
    /// Unlike the other classes in this file, this derives from MyObjectBuilder_FunctionalBlock
    /// rather than MyObjectBuilder_ComponentBase, because it describes the event controller block
    /// itself rather than one of its event components. This part declares no members; what it saves
    /// stands in the other part, MyObjectBuilder_EventControllerBlock.cs.
    /// </summary>
    public partial class MyObjectBuilder_EventControllerBlock : MyObjectBuilder_FunctionalBlock
    {

    }

    /// <summary>
    /// Notifies about changes in distance to grid in radar
    /// </summary>
    public partial class MyObjectBuilder_EventDistanceToLockedTarget : MyObjectBuilder_ComponentBase
	{
	}
}
