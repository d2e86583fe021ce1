/*
 * Declares a component object builder that carries no fields and is marked for protobuf-net,
 * XmlSerializer and MyObjectBuilderDefinition. Five nested accessor types, all empty, specialise
 * IMemberAccessor for this class over bool, MyStringHash and string members. The private Actor
 * supplies instances to code that holds only an IActivator reference.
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
public class MyObjectBuilder_EventPistonPosition : MyObjectBuilder_ComponentBase
{
	/// <summary>
	/// Nothing is declared here, so IMemberAccessor's requirements are met by the base type or the
	/// interface, for a bool member.
	/// </summary>
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventPistonPosition, bool>
	{
	}

	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventPistonPosition, MyStringHash>
	{
	}

	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventPistonPosition, string>
	{
	}

	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventPistonPosition, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventPistonPosition, string>
	{
	}

	private class Actor : IActivator, IActivator<MyObjectBuilder_EventPistonPosition>
	{
		/// <summary>
		/// This is an explicit implementation: the method is reached only through IActivator, and
		/// each call returns a new builder typed as object.
		/// </summary>
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventPistonPosition();
		}

		MyObjectBuilder_EventPistonPosition IActivator<MyObjectBuilder_EventPistonPosition>.CreateInstance()
		{
			return new MyObjectBuilder_EventPistonPosition();
		}
	}
}
