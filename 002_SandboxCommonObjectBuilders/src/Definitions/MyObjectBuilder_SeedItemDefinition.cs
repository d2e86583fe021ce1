/*
 * Holds the data for a seed item definition: a physical-item definition extended with growth and
 * water-use multipliers, an output item with a minimum and maximum count, a list of GrowthStage
 * entries, a dead-plant model path and a health recovery rate. The same public fields are read and
 * written by XmlSerializer and by protobuf through their numbered ProtoMember tags. The class has
 * no logic of its own; values are stored exactly as deserialized or assigned. Each nested accessor
 * class derives from an accessor declared on a base builder class and only adds an IMemberAccessor
 * interface typed for this subclass, so inherited members can be reached through this type without
 * new code. The private activator builds fresh instances through either the generic or the
 * non-generic IActivator interface.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
	/// <summary>
	/// XmlSerializer loads the serializer for this type from the named assembly instead of
	/// generating one, so that assembly has to agree with the field set here; adding, renaming or
	/// retyping a field without rebuilding it can leave the two out of step.
	/// </summary>
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	[ProtoContract]
	[MyObjectBuilderDefinition(null, null)]
	public class MyObjectBuilder_SeedItemDefinition : MyObjectBuilder_PhysicalItemDefinition
	{
		/// <summary>
		/// Tags 1 to 9 are unique within this class. A new field needs an unused number, and
		/// changing an existing tag stops protobuf data written under the old number from being
		/// read into this field. With no initializer, a definition that omits this value loads as
		/// 0, not as a neutral 1, so any reader that multiplies by it gets 0.
		/// </summary>
		[ProtoMember(1)] public float GrowthTimeMultiplier;
		/// <summary>
		/// Defaults to 0 when absent, like the other numeric fields here, since none of them has an
		/// initializer.
		/// </summary>
		[ProtoMember(2)] public float WaterConsumptionMultiplier;
		/// <summary>
		/// Independent of WaterConsumptionMultiplier; neither value is derived from the other in
		/// this class, and both must be set explicitly in a definition.
		/// </summary>
		[ProtoMember(3)] public float FullyGrownWaterConsumptionMultiplier;
		/// <summary>
		/// A struct, so it is never null; when omitted it keeps the default
		/// SerializableDefinitionId value rather than pointing at any item.
		/// </summary>
		[ProtoMember(4)] public SerializableDefinitionId OutputItemDefinitionId;
		/// <summary>
		/// Stored as given; nothing in this class checks that MinimumOutput is at most
		/// MaximumOutput or that either is non-negative.
		/// </summary>
		[ProtoMember(5)] public int MinimumOutput;
		/// <summary>
		/// Paired with MinimumOutput to give a count range, for example 2 and 5, but any ordering
		/// rule between the two must be kept by the definition data or by whoever reads them.
		/// </summary>
		[ProtoMember(6)] public int MaximumOutput;
		/// <summary>
		/// In XML the list is written as a GrowthStages wrapper holding one GrowthStage element per
		/// entry, such as
		/// &lt;GrowthStages&gt;&lt;GrowthStage&gt;...&lt;/GrowthStage&gt;&lt;/GrowthStages&gt;;
		/// under protobuf it is repeated field 7. It has no initializer, so it is null until a
		/// deserializer or caller assigns it, and readers should handle null as well as an empty
		/// list. Entries are kept in the order read, and nothing here checks that their completion
		/// ranges are ordered or non-overlapping.
		/// </summary>
		[ProtoMember(7), XmlArrayItem("GrowthStage")] public List<GrowthStage> GrowthStages;
		/// <summary>
		/// A string with no initializer, so null when the definition leaves it out.
		/// </summary>
		[ProtoMember(8)] public string DeadPlantModelPath;
		/// <summary>
		/// Defaults to 0 when absent; no range is enforced here.
		/// </summary>
		[ProtoMember(9)] public float HealthRecoveryRate;

		/// <summary>
		/// The body is empty, so all reading and writing comes from the inherited base accessor
		/// class; this type only adds the IMemberAccessor interface keyed to
		/// MyObjectBuilder_SeedItemDefinition, letting lookups that are keyed by this subclass find
		/// an accessor for the inherited member. The value type in the interface has to match the
		/// type the base accessor works with.
		/// </summary>
		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EStagesToAdd_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EStagesToAdd_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, Vector3>
		{
			/// <summary>
			/// The public parameterless constructor lets the accessor be created without arguments;
			/// it sets nothing, so any setup happens in the base class constructor.
			/// </summary>
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EStagesToAdd_003C_003EAccessor()
			{
			}
		}

		/// <summary>
		/// Same pattern as the accessor above, for a float member: the empty body relies entirely
		/// on the inherited implementation.
		/// </summary>
		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EStageTime_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EStageTime_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, float>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EStageTime_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EModelNonGrown_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EModelNonGrown_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EModelNonGrown_003C_003EAccessor()
			{
			}
		}

		/// <summary>
		/// The value type is an array, so the accessor passes the array reference through; whether
		/// callers receive a shared array or a copy depends on the inherited implementation.
		/// </summary>
		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EModels_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EModels_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string[]>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EModels_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrownOutput_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrownOutput_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrownOutput_003C_003EAccessor()
			{
			}
		}

		/// <summary>
		/// Typed as float?, so a missing value can be told apart from 0; both this accessor and the
		/// next one carry the nullable type through unchanged.
		/// </summary>
		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERotateByDegreesMin_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERotateByDegreesMin_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, float?>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERotateByDegreesMin_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERotateByDegreesMax_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERotateByDegreesMax_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, float?>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERotateByDegreesMax_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrownAction_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrownAction_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrownAction_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ESoil_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ESoil_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ESoil_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EFlammable_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EFlammable_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, bool>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EFlammable_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ECanBeDeleted_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ECanBeDeleted_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, bool>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ECanBeDeleted_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ECanBeUsedInSurvival_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ECanBeUsedInSurvival_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, bool>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ECanBeUsedInSurvival_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERequiresRoofSupport_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERequiresRoofSupport_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, bool>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERequiresRoofSupport_003C_003EAccessor()
			{
			}
		}

		/// <summary>
		/// Works with an int member, unlike the GrowthStages list field declared in this class; the
		/// two are separate members despite the similar names.
		/// </summary>
		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrowthStages_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrowthStages_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, int>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrowthStages_003C_003EAccessor()
			{
			}
		}

		/// <summary>
		/// The nullable SerializableDefinitionId lets the inherited member be absent, which is
		/// different from the non-nullable OutputItemDefinitionId field above, which always holds
		/// some value.
		/// </summary>
		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrownProduct_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrownProduct_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, SerializableDefinitionId?>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EGrownProduct_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EReplantCost_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EReplantCost_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, int>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EReplantCost_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERaiseTimeGrowthRatio_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERaiseTimeGrowthRatio_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERaiseTimeGrowthRatio_003C_003EAccessor()
			{
			}
		}

		/// <summary>
		/// Uses MyFixedPoint rather than float, so any value read or written through it stays in
		/// that fixed-point type.
		/// </summary>
		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EHarvestYield_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EHarvestYield_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, MyFixedPoint>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EHarvestYield_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMinProximity_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMinProximity_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, int>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMinProximity_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMinSunProximity_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMinSunProximity_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, int>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMinSunProximity_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EHumanFertilizerConsumption_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EHumanFertilizerConsumption_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, int>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EHumanFertilizerConsumption_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMaximumTemperature_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMaximumTemperature_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, int>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMaximumTemperature_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMinimumTemperature_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMinimumTemperature_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, int>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EMinimumTemperature_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERequireOxygen_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERequireOxygen_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, bool>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ERequireOxygen_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EDryOutNow_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EDryOutNow_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, int>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EDryOutNow_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ETicksToDryOut_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ETicksToDryOut_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, int>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003ETicksToDryOut_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EExtraTooltip_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EExtraTooltip_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EExtraTooltip_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EIconSymbolText_003C_003EAccessor : MyObjectBuilder_PhysicalItemDefinition.VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EIconSymbolText_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string>
		{
			public VRage_Game_MyObjectBuilder_PhysicalItemDefinition_003C_003EIconSymbolText_003C_003EAccessor()
			{
			}
		}

		/// <summary>
		/// From here the accessors cover members declared on MyObjectBuilder_DefinitionBase rather
		/// than on MyObjectBuilder_PhysicalItemDefinition, following the same empty-body pattern
		/// over the inherited base accessor.
		/// </summary>
		protected class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EId_003C_003EAccessor : MyObjectBuilder_DefinitionBase.VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EId_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, SerializableDefinitionId>
		{
			public VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EId_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EDisplayName_003C_003EAccessor : MyObjectBuilder_DefinitionBase.VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EDisplayName_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string>
		{
			public VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EDisplayName_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EDescription_003C_003EAccessor : MyObjectBuilder_DefinitionBase.VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EDescription_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string>
		{
			public VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EDescription_003C_003EAccessor()
			{
			}
		}

		/// <summary>
		/// Another string[] accessor, again passing the array reference through the inherited
		/// implementation.
		/// </summary>
		protected class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EIcons_003C_003EAccessor : MyObjectBuilder_DefinitionBase.VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EIcons_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string[]>
		{
			public VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EIcons_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EAvailableInSurvival_003C_003EAccessor : MyObjectBuilder_DefinitionBase.VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EAvailableInSurvival_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, bool>
		{
			public VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EAvailableInSurvival_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003ERotateWhileSelling_003C_003EAccessor : MyObjectBuilder_DefinitionBase.VRage_Game_MyObjectBuilder_DefinitionBase_003C_003ERotateWhileSelling_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, bool>
		{
			public VRage_Game_MyObjectBuilder_DefinitionBase_003C_003ERotateWhileSelling_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EEnabled_003C_003EAccessor : MyObjectBuilder_DefinitionBase.VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EEnabled_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, bool>
		{
			public VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EEnabled_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003ERepairPackageName_003C_003EAccessor : MyObjectBuilder_DefinitionBase.VRage_Game_MyObjectBuilder_DefinitionBase_003C_003ERepairPackageName_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string>
		{
			public VRage_Game_MyObjectBuilder_DefinitionBase_003C_003ERepairPackageName_003C_003EAccessor()
			{
			}
		}

		protected class VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EComponents_003C_003EAccessor : MyObjectBuilder_DefinitionBase.VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EComponents_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string[]>
		{
			public VRage_Game_MyObjectBuilder_DefinitionBase_003C_003EComponents_003C_003EAccessor()
			{
			}
		}

		/// <summary>
		/// The remaining accessors cover members of MyObjectBuilder_Base, the root of the chain;
		/// MyStringHash here is a hashed string value rather than a string.
		/// </summary>
		protected class VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003ETypeId_003C_003EAccessor : MyObjectBuilder_Base.VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003ETypeId_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, MyStringHash>
		{
			public VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003ETypeId_003C_003EAccessor()
			{
			}
		}

		protected class VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003ESubtypeName_003C_003EAccessor : MyObjectBuilder_Base.VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003ESubtypeName_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string>
		{
			public VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003ESubtypeName_003C_003EAccessor()
			{
			}
		}

		protected class VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003EName_003C_003EAccessor : MyObjectBuilder_Base.VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003EName_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, MyStringHash>
		{
			public VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003EName_003C_003EAccessor()
			{
			}
		}

		/// <summary>
		/// The last accessor in the chain; a member added to any base builder class would need a
		/// matching accessor here for it to be reachable through this subclass in the same way.
		/// </summary>
		protected class VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003EDescription_003C_003EAccessor : MyObjectBuilder_Base.VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003EDescription_003C_003EAccessor, IMemberAccessor<MyObjectBuilder_SeedItemDefinition, string>
		{
			public VRage_ObjectBuilders_MyObjectBuilder_Base_003C_003EDescription_003C_003EAccessor()
			{
			}
		}

		/// <summary>
		/// Gives code that holds only an IActivator, or an
		/// IActivator&lt;MyObjectBuilder_SeedItemDefinition&gt;, a way to create instances without
		/// knowing the concrete type at compile time.
		/// </summary>
		private class Sandbox_Common_ObjectBuilders_Definitions_MyObjectBuilder_SeedItemDefinition_003C_003EActor : IActivator, IActivator<MyObjectBuilder_SeedItemDefinition>
		{
			/// <summary>
			/// Parameterless so the activator itself can be created without arguments; it keeps no
			/// state.
			/// </summary>
			public Sandbox_Common_ObjectBuilders_Definitions_MyObjectBuilder_SeedItemDefinition_003C_003EActor()
			{
			}

			/// <summary>
			/// The non-generic path returns the new instance as object, so callers must cast it;
			/// every call builds a new instance rather than reusing one.
			/// </summary>
			object IActivator.CreateInstance()
			{
				// Uses the fully qualified name, so no other type called
				// MyObjectBuilder_SeedItemDefinition can be picked up here by mistake.
				return new Sandbox.Common.ObjectBuilders.Definitions.MyObjectBuilder_SeedItemDefinition();
			}

			/// <summary>
			/// The generic path returns the concrete type directly and avoids a cast.
			/// </summary>
			MyObjectBuilder_SeedItemDefinition IActivator<MyObjectBuilder_SeedItemDefinition>.CreateInstance()
			{
				// Both paths construct the same way, so fields start at language defaults: numbers
				// 0, strings and GrowthStages null, and OutputItemDefinitionId at its default
				// struct value, unless a base constructor sets inherited members.
				return new Sandbox.Common.ObjectBuilders.Definitions.MyObjectBuilder_SeedItemDefinition();
			}
		}
	}
}
