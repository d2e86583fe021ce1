/*
 * Gives MyObjectBuilder_EventNaturalGravityChanged its five accessor classes and its activator.
 * Each accessor has an empty body and only fixes IMemberAccessor to this builder and one member
 * type. Actor builds the class with its parameterless constructor, returning it as object for
 * untyped callers or as the concrete type for typed ones.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders;

/// <summary>
/// Serializable event record; its one member, the gravity threshold, stands in the .Gravity.cs part. It
/// registers through MyObjectBuilderDefinition with null arguments and names a pregenerated XML
/// serializer assembly.
/// </summary>
[ProtoContract]
[MyObjectBuilderDefinition(null, null)]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
public partial class MyObjectBuilder_EventNaturalGravityChanged : MyObjectBuilder_ComponentBase
{
	/// <summary>
	/// Since the body is empty, the inherited base type or the interface must provide the members
	/// IMemberAccessor declares; the member type bound here is bool.
	/// </summary>
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventNaturalGravityChanged, bool>
	{
	}

	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventNaturalGravityChanged, MyStringHash>
	{
	}

	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventNaturalGravityChanged, string>
	{
	}

	/// <summary>
	/// BaseAccessor binds a MyStringHash member, like SubtypeIdAccessor, not a string.
	/// </summary>
	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventNaturalGravityChanged, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventNaturalGravityChanged, string>
	{
	}

	/// <summary>
	/// Actor is private and keeps no state; every CreateInstance call yields a separate object.
	/// </summary>
	private class Actor : IActivator, IActivator<MyObjectBuilder_EventNaturalGravityChanged>
	{
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventNaturalGravityChanged();
		}

		/// <summary>
		/// This typed overload returns the builder without a cast; it constructs the instance the
		/// same way as the object-returning one.
		/// </summary>
		MyObjectBuilder_EventNaturalGravityChanged IActivator<MyObjectBuilder_EventNaturalGravityChanged>.CreateInstance()
		{
			return new MyObjectBuilder_EventNaturalGravityChanged();
		}
	}
}
