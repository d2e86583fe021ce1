/*
 * Declares a component builder with no fields beyond MyObjectBuilder_ComponentBase, tagged for
 * protobuf-net, a pregenerated XmlSerializer assembly and MyObjectBuilderDefinition. The empty
 * accessor subclasses each bind IMemberAccessor to this builder and one member type. Actor gives
 * factory code untyped and typed ways to obtain a freshly constructed instance.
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
public class MyObjectBuilder_EventPowerOutput : MyObjectBuilder_ComponentBase
{
	protected class FlagAccessor : MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_EventPowerOutput, bool>
	{
	}

	protected class SubtypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_EventPowerOutput, MyStringHash>
	{
	}

	/// <summary>
	/// The member type bound here is string, whereas SubtypeIdAccessor and BaseAccessor use
	/// MyStringHash.
	/// </summary>
	protected class TypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_EventPowerOutput, string>
	{
	}

	protected class BaseAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_EventPowerOutput, MyStringHash>
	{
	}

	protected class DefinitionIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_EventPowerOutput, string>
	{
	}

	/// <summary>
	/// Actor holds no fields, so both CreateInstance paths are independent and return a new object
	/// on every call.
	/// </summary>
	private class Actor : IActivator, IActivator<MyObjectBuilder_EventPowerOutput>
	{
		object IActivator.CreateInstance()
		{
			return new MyObjectBuilder_EventPowerOutput();
		}

		MyObjectBuilder_EventPowerOutput IActivator<MyObjectBuilder_EventPowerOutput>.CreateInstance()
		{
			return new MyObjectBuilder_EventPowerOutput();
		}
	}
}
