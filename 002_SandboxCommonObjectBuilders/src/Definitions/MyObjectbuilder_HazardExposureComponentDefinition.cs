/*
 * Declares a serializable definition with two float settings on top of a session-component
 * definition base. It also holds 13 protected accessor classes for members inherited from the
 * definition and object-builder bases, and a private activator that creates blank instances. The
 * accessors have empty bodies and take all their behaviour from the bases' nested classes, so only
 * the activator contains code that runs.
 */
namespace Sandbox.Common.ObjectBuilders.Definitions
{
	/// <summary>
	/// Serializable definition for the hazard exposure session component, marked for both protobuf
	/// and XML serialization. It adds the solar radiation per second and the exposure below which
	/// sources are ignored to what it inherits from the session component, definition and object builder bases.
	/// </summary>
	[VRage.ObjectBuilders.MyObjectBuilderDefinition]
	[ProtoBuf.ProtoContract]
	[System.Xml.Serialization.XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public class MyObjectbuilder_HazardExposureComponentDefinition : VRage.Game.ObjectBuilders.Definitions.MyObjectBuilder_SessionComponentDefinition
	{
		/// <summary>
		/// Protobuf tag 1 identifies this field on the wire. The tag, not the field name, is what
		/// gets stored, so changing it means earlier serialized data no longer maps to this field.
		/// For XML there is no XmlElement attribute, so the public field's own name is the element
		/// name. A new instance from the activator starts at 0f, since there is no initializer.
		/// </summary>
		[ProtoBuf.ProtoMember(1)]
		public float SolarRadiationPerSecond;

		/// <summary>
		/// Tag 2 must stay distinct from tag 1 within this class. Like the field above, it is 0f in
		/// a freshly created instance.
		/// </summary>
		[ProtoBuf.ProtoMember(2)]
		public float SourcesIgnoredExposureLowerThreshold;

		/// <summary>
		/// Definition-base members 1 to 9, with the same base nested classes and member types as in
		/// MyObjectBuilder_HandDrillDefinition, but with this class as the first type argument.
		/// </summary>
		protected class DefinitionBaseMember1Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__n75640c492c5d3c9b0b2a40c5, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, VRage.ObjectBuilders.SerializableDefinitionId>
		{
		}
		protected class DefinitionBaseMember2Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__ndb746199c98f22d457cae32b, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, string>
		{
		}
		protected class DefinitionBaseMember3Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__nd811046a9b41dd5f805dd5e3, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, string>
		{
		}
		protected class DefinitionBaseMember4Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__n343928fb4e86d32d233b0a9c, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, string[]>
		{
		}
		protected class DefinitionBaseMember5Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__nd42a9dbe7b3db29c918497a5, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, bool>
		{
		}
		protected class DefinitionBaseMember6Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__na624296d519c295f2b1d4090, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, bool>
		{
		}
		protected class DefinitionBaseMember7Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__n286d19a6f021031dd544f46c, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, bool>
		{
		}
		protected class DefinitionBaseMember8Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__n08e52cf34c81045017439db6, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, string>
		{
		}
		protected class DefinitionBaseMember9Accessor : VRage.Game.MyObjectBuilder_DefinitionBase.__nee9516eefbb18f88195046de, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, string[]>
		{
		}
		/// <summary>
		/// Object-builder base members 1 to 4, alternating between MyStringHash and string.
		/// </summary>
		protected class ObjectBuilderBaseMember1Accessor : VRage.ObjectBuilders.MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, VRage.Utils.MyStringHash>
		{
		}
		protected class ObjectBuilderBaseMember2Accessor : VRage.ObjectBuilders.MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, string>
		{
		}
		protected class ObjectBuilderBaseMember3Accessor : VRage.ObjectBuilders.MyObjectBuilder_Base.__nf3feebe741fb66178289452c, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, VRage.Utils.MyStringHash>
		{
		}
		protected class ObjectBuilderBaseMember4Accessor : VRage.ObjectBuilders.MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, VRage.Network.IMemberAccessor<MyObjectbuilder_HazardExposureComponentDefinition, string>
		{
		}
		/// <summary>
		/// Both CreateInstance methods return a new object through the implicit parameterless
		/// constructor, so both float fields come out as 0f. As explicit interface implementations,
		/// they can only be reached through an IActivator reference.
		/// </summary>
		private class HazardExposureComponentDefinitionActivator : VRage.Network.IActivator, VRage.Network.IActivator<MyObjectbuilder_HazardExposureComponentDefinition>
		{
			object VRage.Network.IActivator.CreateInstance()
			{
				return new MyObjectbuilder_HazardExposureComponentDefinition();
			}
			MyObjectbuilder_HazardExposureComponentDefinition VRage.Network.IActivator<MyObjectbuilder_HazardExposureComponentDefinition>.CreateInstance()
			{
				return new MyObjectbuilder_HazardExposureComponentDefinition();
			}
		}
	}
}
