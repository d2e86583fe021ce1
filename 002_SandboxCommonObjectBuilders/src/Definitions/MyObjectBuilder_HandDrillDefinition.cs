/*
 * Declares a serializable definition type that adds no fields or behaviour of its own; all of its
 * data lives in the engineer-tool, hand-item, definition and object-builder base classes it
 * inherits from. Its body holds 84 protected accessor classes, one for each inherited member. Each
 * one joins the nested class that the declaring base gives for that member with IMemberAccessor,
 * closed over this type and the member's value type. None of them has a body, so everything they
 * do is inherited. The only code here that runs is the private activator, which returns new blank
 * instances when called through either IActivator interface.
 */
namespace Sandbox.Common.ObjectBuilders.Definitions
{
	/// <summary>
	/// The protobuf contract and XML serializer settings apply to this class. It declares no
	/// ProtoMember fields, so the contract adds no protobuf fields of its own.
	/// XmlSerializerAssembly names the pre-generated serializer assembly that XmlSerializer looks
	/// for, so it does not have to build one at run time.
	/// </summary>
	[ProtoBuf.ProtoContract]
	[VRage.ObjectBuilders.MyObjectBuilderDefinition]
	[System.Xml.Serialization.XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public class MyObjectBuilder_HandDrillDefinition : VRage.Game.MyObjectBuilder_EngineerToolBaseDefinition
	{
		/// <summary>
		/// Engineer-tool base members 1 to 3. Each accessor derives from the nested class the base
		/// declares for one member. It implements IMemberAccessor with this class as the first type
		/// argument and that member's type as the second: here float, float and string. The empty
		/// body leaves every interface member to the inherited class, so each declaration only
		/// supplies the type arguments.
		/// </summary>
		protected class EngineerToolMember1Accessor : VRage.Game.MyObjectBuilder_EngineerToolBaseDefinition.__n59c800fb9f373895ce616e18, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class EngineerToolMember2Accessor : VRage.Game.MyObjectBuilder_EngineerToolBaseDefinition.__n24b1d8d5399d9959c3cd4c2f, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		/// <summary>
		/// Member 3 is the only engineer-tool member with a reference type, so unlike the two
		/// floats above, its value can be null.
		/// </summary>
		protected class EngineerToolMember3Accessor : VRage.Game.MyObjectBuilder_EngineerToolBaseDefinition.__n2269662fb6f693bc9d536ad6, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, string>
		{
		}
		/// <summary>
		/// Hand-item base members are numbered from 1 again, apart from the engineer-tool ones.
		/// Numbers 1 to 18 alternate between a Quaternion member on odd numbers and a Vector3
		/// member on even numbers, nine pairs in all.
		/// </summary>
		protected class HandItemMember1Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n2500955cc20fbdaecec1a237, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Quaternion>
		{
		}
		protected class HandItemMember2Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n0213918638f9a41348466af2, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Vector3>
		{
		}
		protected class HandItemMember3Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n226ca2f1533ec0de956ad793, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Quaternion>
		{
		}
		protected class HandItemMember4Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n7782cdc19c00df1bc383fc94, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Vector3>
		{
		}
		protected class HandItemMember5Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n34d5c9768def6007931d8788, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Quaternion>
		{
		}
		protected class HandItemMember6Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nb3ae9e2ea0cce07678856eed, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Vector3>
		{
		}
		protected class HandItemMember7Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n5d3e40741ff26a137c5f17be, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Quaternion>
		{
		}
		protected class HandItemMember8Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__ne95b9fb8c2c7b9a132ac8677, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Vector3>
		{
		}
		protected class HandItemMember9Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n55d52c737c9292077d60d425, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Quaternion>
		{
		}
		protected class HandItemMember10Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nab62bea62e15b2347e981f5a, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Vector3>
		{
		}
		protected class HandItemMember11Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n41b5abafaef090ef7d9fd590, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Quaternion>
		{
		}
		protected class HandItemMember12Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n4a52a90a69a8782bfa3eb482, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Vector3>
		{
		}
		protected class HandItemMember13Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n6c036c04f79b9fd288d06be5, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Quaternion>
		{
		}
		protected class HandItemMember14Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nb141c6ea3d2450480f50d648, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Vector3>
		{
		}
		protected class HandItemMember15Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n0233ca88534a63bf2fb5b961, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Quaternion>
		{
		}
		protected class HandItemMember16Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n2b8fc5d141ccb43c8fe4f3cd, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Vector3>
		{
		}
		protected class HandItemMember17Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n5c4dcea36fd6b2436be9686f, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Quaternion>
		{
		}
		protected class HandItemMember18Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n18d28f42bc34842f16bc502a, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Vector3>
		{
		}
		/// <summary>
		/// Members 19 to 28 are a run of ten float members. This is the first of four float
		/// stretches in the hand-item group: 19 to 28, 36, 39 to 46, and 57 to 67.
		/// </summary>
		protected class HandItemMember19Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__ne046fcd8f8d272187cdc8d46, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember20Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n6b88a02071c2a813f2347113, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember21Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n3ba930bc6996f73a0a30f282, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember22Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n5262300ab6b02bf4d7cc16e6, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember23Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n21b3e3351edfc8e4ba1d4a6f, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember24Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n5baadefe52fb58c2882843da, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember25Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n4baa5e93023d171654caaadc, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember26Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n1cef736330dc84deba1ed7ae, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember27Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n5c1aeca35b2b8fdbc1438cc8, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember28Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__naca29090dbb3178e3e150f17, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		/// <summary>
		/// Members 29 and 30 are plain bool. Members 31 and 32 below are bool?, whose value can
		/// also be null besides true and false, so code reading them through these accessors has a
		/// third case to handle.
		/// </summary>
		protected class HandItemMember29Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nc12f71cf0d9d2e5b148832a5, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, bool>
		{
		}
		protected class HandItemMember30Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n9fe48369804f32a6dedb66e0, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, bool>
		{
		}
		protected class HandItemMember31Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__ne387b0b3f4643b96f0d4b56b, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, bool?>
		{
		}
		protected class HandItemMember32Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n086ef9a7f876f5c834fb9b31, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, bool?>
		{
		}
		/// <summary>
		/// Member 33 is the first of two string members in the hand-item group; the other is member
		/// 48.
		/// </summary>
		protected class HandItemMember33Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nb98c0655ce1692f18a2a8cc8, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, string>
		{
		}
		/// <summary>
		/// Members 34 and 35 are another Vector3 pair, outside the alternating block at 1 to 18,
		/// followed by a single float at 36.
		/// </summary>
		protected class HandItemMember34Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n011f8e7f7eb0a64e074b2c38, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Vector3>
		{
		}
		protected class HandItemMember35Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__na5d7d5ef3f352229f5e254e9, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Vector3>
		{
		}
		protected class HandItemMember36Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n09ba2f96b9caac4e3773a3b4, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		/// <summary>
		/// Member 37 has the SerializableDefinitionId type, the same type as definition-base member
		/// 1 further down. It is still a separate member of the hand-item base with its own
		/// accessor and its own base nested class.
		/// </summary>
		protected class HandItemMember37Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n0f3481bfa84a86700c327693, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.ObjectBuilders.SerializableDefinitionId>
		{
		}
		/// <summary>
		/// Member 38 is the only Vector4 member among all the accessors in this class.
		/// </summary>
		protected class HandItemMember38Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n786b9f3871f1dd9a4e6534f0, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRageMath.Vector4>
		{
		}
		/// <summary>
		/// Members 39 to 46 are eight float members in a row.
		/// </summary>
		protected class HandItemMember39Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n3f587b63102199f7ad2fb732, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember40Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nebb51600b4b3572bf75b2665, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember41Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n04c5b919f8501714e52b57cc, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember42Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__na4576035d1cba41ff5b2da42, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember43Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nbc0c7bdbae120e305fcd272f, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember44Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nbd7617e52938f18aea297139, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember45Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n958f530a67ed251ce831aa7b, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember46Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n35bf733eebb9e97dc497b48a, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		/// <summary>
		/// Member 47 is the only collection among the accessors: a List of ToolSound. As a
		/// reference type, its value can be null.
		/// </summary>
		protected class HandItemMember47Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nd1e595c6b970950fc89f66a9, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, System.Collections.Generic.List<VRage.Game.ToolSound>>
		{
		}
		protected class HandItemMember48Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n25563acacb37452b7e869f2f, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, string>
		{
		}
		/// <summary>
		/// Members 49 to 56 are eight members that share the MyItemPositioningEnum type.
		/// </summary>
		protected class HandItemMember49Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n78b8d208b0d02ae2462114e2, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.Game.MyItemPositioningEnum>
		{
		}
		protected class HandItemMember50Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n05458117be92dd64ab873577, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.Game.MyItemPositioningEnum>
		{
		}
		protected class HandItemMember51Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n75f95d6ffd669b5b5b9bfb9b, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.Game.MyItemPositioningEnum>
		{
		}
		protected class HandItemMember52Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n8586dbb2106ee9e0f4783b40, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.Game.MyItemPositioningEnum>
		{
		}
		protected class HandItemMember53Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nd93e0ca9ebb35007c307f476, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.Game.MyItemPositioningEnum>
		{
		}
		protected class HandItemMember54Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nfb4eb6c07dd34848ac21d341, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.Game.MyItemPositioningEnum>
		{
		}
		protected class HandItemMember55Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n422e9bb19bff736983088faf, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.Game.MyItemPositioningEnum>
		{
		}
		protected class HandItemMember56Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n4cc16c1162b124b49a36e9b8, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.Game.MyItemPositioningEnum>
		{
		}
		/// <summary>
		/// Members 57 to 67 form the longest float run, eleven members in a row.
		/// </summary>
		protected class HandItemMember57Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n751d8cfa274cc072b75f08c8, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember58Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nc4bc782eb65aa6e83ff645c4, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember59Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n3226db476bb08e8bf164375e, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember60Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__na2ffb4217a6da90e80fec3aa, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember61Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n6bddf786e9ccf2844c20cb65, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember62Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__na8e79e91744245dad17cbd45, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember63Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n5e4c6687cf62285d719f0391, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember64Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n286e32753c38b11cd3d88153, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember65Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n97db063105c75bf320f99758, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember66Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n0b4700712f8e7627cd687bbd, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		protected class HandItemMember67Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__nd13ac1c830baa5cfe9e0c39e, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, float>
		{
		}
		/// <summary>
		/// Member 68, of type MyItemWeaponType, is the last hand-item accessor. Numbering restarts
		/// at 1 for the definition base below.
		/// </summary>
		protected class HandItemMember68Accessor : VRage.Game.MyObjectBuilder_HandItemDefinition.__n8a2017aa6ffdd8e45029417d, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.Game.MyItemWeaponType>
		{
		}
		/// <summary>
		/// Definition-base members 1 to 9. Their types, in order, are SerializableDefinitionId,
		/// string, string, string[], bool, bool, bool, string and string[].
		/// MyObjectbuilder_HazardExposureComponentDefinition declares the same nine accessors on
		/// the same base nested classes, with its own type as the first argument.
		/// </summary>
		protected class DefinitionBaseMember1Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__n75640c492c5d3c9b0b2a40c5, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.ObjectBuilders.SerializableDefinitionId>
		{
		}
		protected class DefinitionBaseMember2Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__ndb746199c98f22d457cae32b, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, string>
		{
		}
		protected class DefinitionBaseMember3Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__nd811046a9b41dd5f805dd5e3, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, string>
		{
		}
		/// <summary>
		/// Members 4 and 9 are the two string[] members. An array member can be null or empty, and
		/// its elements can be null too.
		/// </summary>
		protected class DefinitionBaseMember4Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__n343928fb4e86d32d233b0a9c, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, string[]>
		{
		}
		/// <summary>
		/// Members 5 to 7 are three bool members in a row.
		/// </summary>
		protected class DefinitionBaseMember5Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__nd42a9dbe7b3db29c918497a5, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, bool>
		{
		}
		protected class DefinitionBaseMember6Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__na624296d519c295f2b1d4090, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, bool>
		{
		}
		protected class DefinitionBaseMember7Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__n286d19a6f021031dd544f46c, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, bool>
		{
		}
		protected class DefinitionBaseMember8Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__n08e52cf34c81045017439db6, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, string>
		{
		}
		protected class DefinitionBaseMember9Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__nee9516eefbb18f88195046de, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, string[]>
		{
		}
		/// <summary>
		/// Object-builder base members 1 to 4, numbered from 1 again, alternate between the
		/// MyStringHash and string types. With these, the accessor list covers four base classes,
		/// from the engineer-tool base down to the object-builder base.
		/// </summary>
		protected class ObjectBuilderBaseMember1Accessor : VRage.ObjectBuilders.MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.Utils.MyStringHash>
		{
		}
		protected class ObjectBuilderBaseMember2Accessor : VRage.ObjectBuilders.MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, string>
		{
		}
		protected class ObjectBuilderBaseMember3Accessor : VRage.ObjectBuilders.MyObjectBuilder_Base.__nf3feebe741fb66178289452c, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, VRage.Utils.MyStringHash>
		{
		}
		protected class ObjectBuilderBaseMember4Accessor : VRage.ObjectBuilders.MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, VRage.Network.IMemberAccessor<MyObjectBuilder_HandDrillDefinition, string>
		{
		}
		/// <summary>
		/// Creates instances for code that holds an IActivator or an
		/// IActivator&lt;MyObjectBuilder_HandDrillDefinition&gt;. Both methods are explicit
		/// interface implementations, so they can only be called through a reference typed as one
		/// of those interfaces.
		/// </summary>
		private class HandDrillDefinitionActivator : VRage.Network.IActivator, VRage.Network.IActivator<MyObjectBuilder_HandDrillDefinition>
		{
			/// <summary>
			/// The non-generic form returns a new instance typed as object, so the caller has to
			/// cast it. It relies on the implicit parameterless constructor. If the class were
			/// given a constructor with parameters and no parameterless one, this line would stop
			/// compiling.
			/// </summary>
			object VRage.Network.IActivator.CreateInstance()
			{
				return new MyObjectBuilder_HandDrillDefinition();
			}
			/// <summary>
			/// The generic form builds a new instance the same way, but typed as the class itself.
			/// Each call to either form returns a distinct object; nothing is cached or reused.
			/// </summary>
			MyObjectBuilder_HandDrillDefinition VRage.Network.IActivator<MyObjectBuilder_HandDrillDefinition>.CreateInstance()
			{
				return new MyObjectBuilder_HandDrillDefinition();
			}
		}
	}
}
