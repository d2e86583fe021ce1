/*
 * Declares a component object builder that adds no fields and carries only ProtoContract and
 * XmlSerializerAssembly. It lacks the MyObjectBuilderDefinition attribute that most neighbouring
 * builders use. Nested empty accessor classes tie IMemberAccessor to this type, and Actor exposes
 * a parameterless factory through both the object-returning and the typed IActivator interface.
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
public class MyObjectBuilder_EventGasTankFilled : MyObjectBuilder_ComponentBase
{
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventGasTankFilled, bool>
	{
	}

	/// <summary>
	/// The class adds nothing itself; everything IMemberAccessor needs is inherited or comes from
	/// the interface, here for a MyStringHash member.
	/// </summary>
	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventGasTankFilled, MyStringHash>
	{
	}

	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventGasTankFilled, string>
	{
	}

	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventGasTankFilled, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventGasTankFilled, string>
	{
	}

	private class Actor : IActivator, IActivator<MyObjectBuilder_EventGasTankFilled>
	{
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventGasTankFilled();
		}

		/// <summary>
		/// This typed variant spares callers a cast; like the untyped one it constructs a fresh
		/// instance on every call.
		/// </summary>
		MyObjectBuilder_EventGasTankFilled IActivator<MyObjectBuilder_EventGasTankFilled>.CreateInstance()
		{
			return new MyObjectBuilder_EventGasTankFilled();
		}
	}
}
