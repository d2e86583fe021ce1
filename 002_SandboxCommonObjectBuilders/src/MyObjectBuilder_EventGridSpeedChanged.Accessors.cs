/*
 * Supplies MyObjectBuilder_EventGridSpeedChanged with its serializer attributes and nested helper
 * types. Each of the five accessor classes closes IMemberAccessor over this builder and one member
 * type: bool, MyStringHash or string. Actor lets factory code create the builder through
 * IActivator without knowing the concrete class.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders;

/// <summary>
/// Serializable event record; its one member, the speed threshold, stands in the .Speed.cs part. It is registered
/// through MyObjectBuilderDefinition with null arguments.
/// </summary>
[ProtoContract]
[MyObjectBuilderDefinition(null, null)]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
public partial class MyObjectBuilder_EventGridSpeedChanged : MyObjectBuilder_ComponentBase
{
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventGridSpeedChanged, bool>
	{
	}

	/// <summary>
	/// MyStringHash is the member type here, as in BaseAccessor, whereas TypeIdAccessor and
	/// DefinitionIdAccessor bind string.
	/// </summary>
	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventGridSpeedChanged, MyStringHash>
	{
	}

	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventGridSpeedChanged, string>
	{
	}

	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventGridSpeedChanged, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventGridSpeedChanged, string>
	{
	}

	/// <summary>
	/// Both interfaces are implemented explicitly, so neither CreateInstance can be called on an
	/// Actor reference directly, only through IActivator or IActivator of this type.
	/// </summary>
	private class Actor : IActivator, IActivator<MyObjectBuilder_EventGridSpeedChanged>
	{
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventGridSpeedChanged();
		}

		/// <summary>
		/// This generic counterpart returns the builder already typed; both methods use the
		/// parameterless constructor and hand back a new object each time.
		/// </summary>
		MyObjectBuilder_EventGridSpeedChanged IActivator<MyObjectBuilder_EventGridSpeedChanged>.CreateInstance()
		{
			return new MyObjectBuilder_EventGridSpeedChanged();
		}
	}
}
