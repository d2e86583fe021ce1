/*
 * Declares a component object builder with no fields of its own, prepared for protobuf-net and a
 * pregenerated XmlSerializer assembly and tagged with MyObjectBuilderDefinition. Five empty
 * accessor types bind IMemberAccessor to this class for bool, MyStringHash or string members.
 * Actor supplies new instances through the untyped and typed IActivator interfaces.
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
public class MyObjectBuilder_EventThrustPercentage : MyObjectBuilder_ComponentBase
{
	/// <summary>
	/// There is no body, so IMemberAccessor over this builder and bool is satisfied by the
	/// inherited base type or the interface.
	/// </summary>
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventThrustPercentage, bool>
	{
	}

	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventThrustPercentage, MyStringHash>
	{
	}

	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventThrustPercentage, string>
	{
	}

	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventThrustPercentage, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventThrustPercentage, string>
	{
	}

	/// <summary>
	/// Actor is private and keeps no state, so repeated CreateInstance calls never share an
	/// instance.
	/// </summary>
	private class Actor : IActivator, IActivator<MyObjectBuilder_EventThrustPercentage>
	{
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventThrustPercentage();
		}

		/// <summary>
		/// This generic factory returns the builder with its concrete type, which saves callers the
		/// cast the object-returning method needs.
		/// </summary>
		MyObjectBuilder_EventThrustPercentage IActivator<MyObjectBuilder_EventThrustPercentage>.CreateInstance()
		{
			return new MyObjectBuilder_EventThrustPercentage();
		}
	}
}
