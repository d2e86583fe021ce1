/*
 * Declares a component object builder with no fields, marked with ProtoContract and
 * XmlSerializerAssembly but not MyObjectBuilderDefinition, unlike most builders beside it. Five
 * empty accessor classes specialise IMemberAccessor for this type over bool, MyStringHash and
 * string members. The private Actor creates instances for callers that hold only an IActivator
 * reference.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders;

[ProtoContract]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
public class MyObjectBuilder_EventStoredPower : MyObjectBuilder_ComponentBase
{
	/// <summary>
	/// This is an empty subclass; the base type or the interface supplies what IMemberAccessor over
	/// this builder and bool requires.
	/// </summary>
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventStoredPower, bool>
	{
	}

	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventStoredPower, MyStringHash>
	{
	}

	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventStoredPower, string>
	{
	}

	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventStoredPower, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventStoredPower, string>
	{
	}

	private class Actor : IActivator, IActivator<MyObjectBuilder_EventStoredPower>
	{
		/// <summary>
		/// This explicit interface member returns a new builder typed as object, and no instance is
		/// reused between calls.
		/// </summary>
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventStoredPower();
		}

		MyObjectBuilder_EventStoredPower IActivator<MyObjectBuilder_EventStoredPower>.CreateInstance()
		{
			return new MyObjectBuilder_EventStoredPower();
		}
	}
}
