/*
 * Describes a package item's saved state as a physical-object builder with three added serialized
 * fields: contract id, contract condition id and a unique id. Nested accessor classes tie
 * inherited member access to this type, and a private activator creates fresh instances for
 * callers that go through IActivator.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
	/// <summary>
	/// Adds the package's contract, condition and unique ids to what it serializes from
	/// MyObjectBuilder_PhysicalObject.
	/// </summary>
	[ProtoContract]
	[MyObjectBuilderDefinition(null, null)]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public class MyObjectBuilder_Package : MyObjectBuilder_PhysicalObject
	{
		/// <summary>
		/// Protobuf field numbers 1 to 3 identify these fields in the binary stream, so changing
		/// them would stop data written earlier from reading back.
		/// </summary>
		[ProtoMember(1)]
		public long ContractId;

		[ProtoMember(2)]
		public long ContractConditionId;

		[ProtoMember(3)]
		public System.Guid UniqueId;

		/// <summary>
		/// Each accessor adds no members; it inherits its behaviour and only fixes the owner type
		/// to MyObjectBuilder_Package.
		/// </summary>
		protected class NullableFloatAccessor : MyObjectBuilder_PhysicalObject.__n59aa266c2ce0487bd94b09cc, IMemberAccessor<MyObjectBuilder_Package, float?>
		{
		}

		protected class FirstStringHashAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_Package, MyStringHash>
		{
		}

		protected class FirstStringAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_Package, string>
		{
		}

		protected class SecondStringHashAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_Package, MyStringHash>
		{
		}

		protected class SecondStringAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_Package, string>
		{
		}

		protected class ItemFlagsAccessor : MyObjectBuilder_PhysicalObject.__n413a58639c4401c6ab415b35, IMemberAccessor<MyObjectBuilder_Package, MyItemFlags>
		{
		}

		/// <summary>
		/// The untyped and typed creation paths both return a new default instance, so either gives
		/// the same result.
		/// </summary>
		private class PackageActivator : IActivator, IActivator<MyObjectBuilder_Package>
		{
			object IActivator.CreateInstance()
			{
				return new MyObjectBuilder_Package();
			}

			MyObjectBuilder_Package IActivator<MyObjectBuilder_Package>.CreateInstance()
			{
				return new MyObjectBuilder_Package();
			}
		}
	}
}
