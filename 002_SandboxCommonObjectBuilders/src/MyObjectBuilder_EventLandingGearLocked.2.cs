/*
 * Declares a serializable component builder that holds no data beyond
 * MyObjectBuilder_ComponentBase. It is tagged for protobuf-net, for a pregenerated XmlSerializer
 * assembly and with MyObjectBuilderDefinition taking null arguments. Its nested types do two jobs:
 * five empty accessor classes specialise IMemberAccessor for this builder, and Actor builds new
 * instances through IActivator.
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
public class MyObjectBuilder_EventLandingGearLocked : MyObjectBuilder_ComponentBase
{
	/// <summary>
	/// There is no body of its own; the inherited base type or the interface must supply what
	/// IMemberAccessor requires, with bool as the member type.
	/// </summary>
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventLandingGearLocked, bool>
	{
	}

	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventLandingGearLocked, MyStringHash>
	{
	}

	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventLandingGearLocked, string>
	{
	}

	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventLandingGearLocked, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventLandingGearLocked, string>
	{
	}

	/// <summary>
	/// Actor is private, so outside code can use it only through the IActivator interfaces it
	/// implements.
	/// </summary>
	private class Actor : IActivator, IActivator<MyObjectBuilder_EventLandingGearLocked>
	{
		/// <summary>
		/// The untyped path returns the new builder as object; callers must cast it to use builder
		/// members.
		/// </summary>
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventLandingGearLocked();
		}

		MyObjectBuilder_EventLandingGearLocked IActivator<MyObjectBuilder_EventLandingGearLocked>.CreateInstance()
		{
			return new MyObjectBuilder_EventLandingGearLocked();
		}
	}
}
