/*
 * Declares a component object builder with no fields of its own. It is marked for protobuf-net and
 * for a pregenerated XmlSerializer assembly. Five empty nested accessor types close
 * IMemberAccessor over this class, one per member type. The private Actor creates instances
 * through IActivator, so factory code can build one without naming the type.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders;

[ProtoContract]
[MyObjectBuilderDefinition(null, null)]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
public class MyObjectBuilder_EventDoorOpened : MyObjectBuilder_ComponentBase
{
	/// <summary>
	/// The body is empty, so the members IMemberAccessor requires must come from the base type or
	/// the interface; only the type arguments bind it to this builder and a bool member.
	/// </summary>
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventDoorOpened, bool>
	{
	}

	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventDoorOpened, MyStringHash>
	{
	}

	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventDoorOpened, string>
	{
	}

	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventDoorOpened, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventDoorOpened, string>
	{
	}

	private class Actor : IActivator, IActivator<MyObjectBuilder_EventDoorOpened>
	{
		/// <summary>
		/// This is an explicit interface implementation, reachable only through an IActivator
		/// reference; each call returns a new default-constructed builder and nothing is cached.
		/// </summary>
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventDoorOpened();
		}

		MyObjectBuilder_EventDoorOpened IActivator<MyObjectBuilder_EventDoorOpened>.CreateInstance()
		{
			return new MyObjectBuilder_EventDoorOpened();
		}
	}
}
