/*
 * Declares a serializable component builder with no data of its own, annotated for protobuf-net,
 * XmlSerializer and MyObjectBuilderDefinition with null arguments. Its nested types are five
 * accessor classes with empty bodies, each closing IMemberAccessor over this builder and one
 * member type, plus a private Actor. Actor exposes creation through the untyped and the typed
 * IActivator interface.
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
public class MyObjectBuilder_EventRotorHingeAttachedDetached : MyObjectBuilder_ComponentBase
{
	/// <summary>
	/// Everything IMemberAccessor asks for must come from the inherited base type or the interface,
	/// because this class declares nothing; the member type is bool.
	/// </summary>
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventRotorHingeAttachedDetached, bool>
	{
	}

	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventRotorHingeAttachedDetached, MyStringHash>
	{
	}

	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventRotorHingeAttachedDetached, string>
	{
	}

	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventRotorHingeAttachedDetached, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventRotorHingeAttachedDetached, string>
	{
	}

	/// <summary>
	/// Private and stateless, Actor is usable from outside only through its IActivator interfaces.
	/// </summary>
	private class Actor : IActivator, IActivator<MyObjectBuilder_EventRotorHingeAttachedDetached>
	{
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventRotorHingeAttachedDetached();
		}

		/// <summary>
		/// This typed path returns the concrete builder, so callers need no cast; it creates a new
		/// instance per call.
		/// </summary>
		MyObjectBuilder_EventRotorHingeAttachedDetached IActivator<MyObjectBuilder_EventRotorHingeAttachedDetached>.CreateInstance()
		{
			return new MyObjectBuilder_EventRotorHingeAttachedDetached();
		}
	}
}
