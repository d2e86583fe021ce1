/*
 * Supplies helper classes for the gas container object builder: nested accessor classes that tie
 * inherited member-access logic to this type for item flags, nullable float, string hash and
 * string values, plus an activator that builds fresh instances. The accessors add no members, so
 * all their behavior comes from their base classes.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage;
using VRage.Game;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.Utils;
using VRageMath;
using VRage.Network;

#pragma warning disable 612, 618, 414, 168, 114

namespace Sandbox.Common.ObjectBuilders.Definitions
{
	/// <summary>
	/// These attributes mark the type as an object builder definition and a protobuf contract, and
	/// point XML serialization at the named pregenerated serializer assembly.
	/// </summary>
	[MyObjectBuilderDefinition]
	[ProtoContract]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public class MyObjectBuilder_GasContainerObject : MyObjectBuilder_PhysicalObject
	{
		/// <summary>
		/// Each accessor implements IMemberAccessor with this class as the owner type, so callers
		/// get a strongly typed accessor for it.
		/// </summary>
		protected class ItemFlagsAccessor : VRage.Game.MyObjectBuilder_PhysicalObject.__n413a58639c4401c6ab415b35, VRage.Network.IMemberAccessor<MyObjectBuilder_GasContainerObject, VRage.Game.MyItemFlags>
		{
		}

		protected class NullableFloatAccessor : VRage.Game.MyObjectBuilder_PhysicalObject.__n59aa266c2ce0487bd94b09cc, VRage.Network.IMemberAccessor<MyObjectBuilder_GasContainerObject, System.Nullable<float>>
		{
		}

		protected class FirstStringHashAccessor : VRage.ObjectBuilders.MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, VRage.Network.IMemberAccessor<MyObjectBuilder_GasContainerObject, VRage.Utils.MyStringHash>
		{
		}

		protected class FirstStringAccessor : VRage.ObjectBuilders.MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, VRage.Network.IMemberAccessor<MyObjectBuilder_GasContainerObject, string>
		{
		}

		protected class SecondStringHashAccessor : VRage.ObjectBuilders.MyObjectBuilder_Base.__nf3feebe741fb66178289452c, VRage.Network.IMemberAccessor<MyObjectBuilder_GasContainerObject, VRage.Utils.MyStringHash>
		{
		}

		protected class SecondStringAccessor : VRage.ObjectBuilders.MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, VRage.Network.IMemberAccessor<MyObjectBuilder_GasContainerObject, string>
		{
		}

		/// <summary>
		/// Both CreateInstance methods return a new builder in its default-constructed state; the
		/// non-generic one returns it as object for callers holding only IActivator.
		/// </summary>
		private class Sandbox_Common_ObjectBuilders_Definitions_MyObjectBuilder_GasContainerObject_Actor : VRage.Network.IActivator, VRage.Network.IActivator<MyObjectBuilder_GasContainerObject>
		{
			object VRage.Network.IActivator.CreateInstance()
			{
				return new MyObjectBuilder_GasContainerObject();
			}

			MyObjectBuilder_GasContainerObject VRage.Network.IActivator<MyObjectBuilder_GasContainerObject>.CreateInstance()
			{
				return new MyObjectBuilder_GasContainerObject();
			}

		}
	}
}
