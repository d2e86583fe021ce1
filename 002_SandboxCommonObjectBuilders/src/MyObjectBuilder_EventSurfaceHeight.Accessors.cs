/*
 * Provides MyObjectBuilder_EventSurfaceHeight with its nested accessor and activator types. Each
 * of the five accessor classes adds no members and only fixes IMemberAccessor to this builder and
 * one member type: bool, MyStringHash or string. Actor uses the parameterless constructor to hand
 * out new instances through IActivator and its typed form.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders;

/// <summary>
/// Event record; its height threshold stands in the .Height.cs part. New members need
/// ProtoMember and XML attributes to survive a save and load round trip.
/// </summary>
[ProtoContract]
[MyObjectBuilderDefinition(null, null)]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
public partial class MyObjectBuilder_EventSurfaceHeight : MyObjectBuilder_ComponentBase
{
	/// <summary>
	/// The base type or the interface must meet IMemberAccessor's requirements, because this body
	/// is empty; the member type is bool.
	/// </summary>
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventSurfaceHeight, bool>
	{
	}

	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventSurfaceHeight, MyStringHash>
	{
	}

	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventSurfaceHeight, string>
	{
	}

	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventSurfaceHeight, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventSurfaceHeight, string>
	{
	}

	/// <summary>
	/// Both interfaces are implemented explicitly, so CreateInstance is called only through an
	/// IActivator reference.
	/// </summary>
	private class Actor : IActivator, IActivator<MyObjectBuilder_EventSurfaceHeight>
	{
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventSurfaceHeight();
		}

		/// <summary>
		/// This typed variant returns the builder without a cast and, like the untyped one, builds
		/// a new object on each call.
		/// </summary>
		MyObjectBuilder_EventSurfaceHeight IActivator<MyObjectBuilder_EventSurfaceHeight>.CreateInstance()
		{
			return new MyObjectBuilder_EventSurfaceHeight();
		}
	}
}
