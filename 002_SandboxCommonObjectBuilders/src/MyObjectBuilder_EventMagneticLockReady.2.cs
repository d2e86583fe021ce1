/*
 * Declares a component object builder with no fields, annotated for protobuf-net, XmlSerializer
 * and MyObjectBuilderDefinition with null arguments. Five accessor subclasses, each with an empty
 * body, bind IMemberAccessor to this type for bool, MyStringHash or string members. The private
 * Actor gives untyped and typed IActivator paths that each return a newly constructed builder.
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
public class MyObjectBuilder_EventMagneticLockReady : MyObjectBuilder_ComponentBase
{
	/// <summary>
	/// Only the generic arguments differ from the base type: the owner is this builder and the
	/// member type is bool.
	/// </summary>
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventMagneticLockReady, bool>
	{
	}

	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventMagneticLockReady, MyStringHash>
	{
	}

	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventMagneticLockReady, string>
	{
	}

	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventMagneticLockReady, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventMagneticLockReady, string>
	{
	}

	/// <summary>
	/// No state is held, so one Actor can serve any number of CreateInstance calls.
	/// </summary>
	private class Actor : IActivator, IActivator<MyObjectBuilder_EventMagneticLockReady>
	{
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventMagneticLockReady();
		}

		/// <summary>
		/// The typed factory returns the concrete builder, which avoids the cast the
		/// object-returning method needs.
		/// </summary>
		MyObjectBuilder_EventMagneticLockReady IActivator<MyObjectBuilder_EventMagneticLockReady>.CreateInstance()
		{
			return new MyObjectBuilder_EventMagneticLockReady();
		}
	}
}
