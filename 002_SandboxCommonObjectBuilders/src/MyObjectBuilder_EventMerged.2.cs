/*
 * Declares a component builder with no fields beyond its base class, prepared for protobuf-net and
 * a named pregenerated XmlSerializer assembly. The nested accessor classes add no code and serve
 * as IMemberAccessor specialisations for this type. Actor implements IActivator twice, untyped and
 * typed, and each path returns a new builder.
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
public class MyObjectBuilder_EventMerged : MyObjectBuilder_ComponentBase
{
	/// <summary>
	/// An empty subclass; IMemberAccessor over this builder and bool is met by what the base type
	/// or the interface provides.
	/// </summary>
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventMerged, bool>
	{
	}

	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventMerged, MyStringHash>
	{
	}

	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventMerged, string>
	{
	}

	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventMerged, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventMerged, string>
	{
	}

	/// <summary>
	/// Both CreateInstance methods are explicit interface members, so they are called through
	/// IActivator or its generic form, never on Actor itself.
	/// </summary>
	private class Actor : IActivator, IActivator<MyObjectBuilder_EventMerged>
	{
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventMerged();
		}

		MyObjectBuilder_EventMerged IActivator<MyObjectBuilder_EventMerged>.CreateInstance()
		{
			return new MyObjectBuilder_EventMerged();
		}
	}
}
