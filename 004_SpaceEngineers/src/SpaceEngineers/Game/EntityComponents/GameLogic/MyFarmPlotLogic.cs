/*
 * Runs a farm plot block: a seed is planted from a player's inventory or by a server call, then
 * the server grows it in 100-frame steps. Each step draws water from the block's resource storage
 * and adjusts health for drought and extreme temperature. The grown or dead plant is later
 * harvested or cleared. Plant state lives mostly in server-to-client Sync fields; clients rebuild
 * the seed definition from its synced id string and pick the plant model from a synced sub-model
 * value. Saved data is kept by Deserialize and applied only in OnAddedToContainer, which also
 * hooks the power, block and storage events. Terminal text is built from synced values so clients
 * can show it.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using Havok;
using ProtoBuf;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using SpaceEngineers.Game.Definitions;
using SpaceEngineers.Game.EntityComponents.Blocks;
using VRage;
using VRage.Utils;
using VRage.Network;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRage.Library.Utils;
using VRage.ObjectBuilders.Private;
using VRage.Sync;
using VRageMath;
using MyInventoryItem = VRage.Game.Entity.MyPhysicalInventoryItem;
using VRage.Game.ModAPI;
using IMyInventory = VRage.Game.ModAPI.IMyInventory;
using IMyInventoryItem = VRage.Game.ModAPI.IMyInventoryItem;

namespace SpaceEngineers.Game.EntityComponents.GameLogic
{
	/// <summary>
	/// Bound to the farm plot object builder and declared as depending on a functional block;
	/// FunctionalBlock casts the owning entity to MyFunctionalBlock, and most handlers dereference
	/// that result directly.
	/// </summary>
	[MyComponentBuilder(typeof(MyObjectBuilder_FarmPlotLogic), true)]
	[MyComponentType(typeof(MyFarmPlotLogic), typeof(IMyFarmPlotLogic), typeof(Sandbox.ModAPI.Ingame.IMyFarmPlotLogic))]
	[MyEntityDependencyType(typeof(IMyFunctionalBlock))]
	public class MyFarmPlotLogic : MyUpdatingEntityComponent, IMyFarmPlotLogic, Sandbox.ModAPI.Ingame.IMyFarmPlotLogic, Sandbox.Game.Screens.ViewModels.IMyFarmPlotLogicViewModel
	{
		/// <summary>
		/// Invoked on the client that asked to plant, carrying the server's yes or no from either
		/// PlantSeed_Server overload.
		/// </summary>
		public event Action<bool> OnPlantResult;
		/// <summary>
		/// Invoked on the client that asked to harvest; true also covers the case where a dead
		/// plant was only removed and nothing was handed out.
		/// </summary>
		public event Action<bool> OnHarvestResult;

		/// <summary>
		/// One synced value carries the whole visual state: which kind of model to show and, for
		/// GrowthStage only, which stage index; the index is ignored for None and DeadPlant.
		/// </summary>
		[Serializable]
		private struct SubModelInfo : IEquatable<SubModelInfo>
		{
			public SubModelType Type;
			public int GrowthStageIndex;

			public bool Equals(SubModelInfo other)
			{
				return Type == other.Type && GrowthStageIndex == other.GrowthStageIndex;
			}
		}

		/// <summary>
		/// Set on the server at the moment health reaches zero and shown in the terminal text;
		/// saved as an int in the object builder and cast back on load.
		/// </summary>
		private enum CauseOfDeath
		{
			None,
			LowWater,
			TemperatureExposure,
			FarmPlotDamaged
		}

		private enum SubModelType
		{
			None,
			DeadPlant,
			GrowthStage
		}

		// Member Variables
		// MP sync
		private readonly Sync<CauseOfDeath, SyncDirection.FromServer> m_causeOfDeathSync;
		/// <summary>
		/// Display name of the output item, or an empty string when nothing is planted; the
		/// terminal prints "None" for blank.
		/// </summary>
		private readonly Sync<string, SyncDirection.FromServer> m_currentCropTypeSync;
		private readonly Sync<float, SyncDirection.FromServer> m_growthProgressSync;
		/// <summary>
		/// Accumulated growing time in seconds, counted as 100/60 per update while alive and not
		/// yet grown.
		/// </summary>
		private readonly Sync<float, SyncDirection.FromServer> m_growTimeSync;
		private readonly Sync<bool, SyncDirection.FromServer> m_isPlantPlantedSync;
		private readonly Sync<SubModelInfo, SyncDirection.FromServer> m_subModelInfoSync;
		/// <summary>
		/// Output per seed rolled once when the plant matures; only used by OutputItemAmount while
		/// health is exactly 100.
		/// </summary>
		private readonly Sync<int, SyncDirection.FromServer> m_outputItemAmountFromRangeSync;
		private readonly Sync<float, SyncDirection.FromServer> m_plantHealthSync;
		/// <summary>
		/// Computed on the server each update so clients can show water usage without knowing the
		/// seed's multipliers.
		/// </summary>
		private readonly Sync<float, SyncDirection.FromServer> m_plantWaterConsumptionPerFrameSync;
		/// <summary>
		/// The seed definition id in string form, because clients rebuild m_plantedSeed by parsing
		/// it; empty means no seed.
		/// </summary>
		private readonly Sync<string, SyncDirection.FromServer> m_plantedSeedDefinitionIdSync;

		private MyFarmPlotLogicDefinition m_componentDefinition;
		/// <summary>
		/// Server-side index into the seed's GrowthStages; GetCurrentModelIndex only searches
		/// forward from it, so it must be reset to 0 when the plot is cleared.
		/// </summary>
		private int m_currentGrowthStageIndex;
		/// <summary>
		/// Kept from Deserialize until OnAddedToContainer, where the sibling components exist and
		/// the saved plant can be restored.
		/// </summary>
		private MyObjectBuilder_FarmPlotLogic m_deserializedBuilder;
		/// <summary>
		/// The planted seed definition; IsPlantPlanted tests only this, so on clients it is right
		/// only after the synced id string has been parsed.
		/// </summary>
		private MySeedItemDefinition m_plantedSeed;
		/// <summary>
		/// Counted down by 100 per update on the server only; clients see growth through
		/// m_growthProgressSync instead.
		/// </summary>
		private float m_plantGrowthTimeRemainingInFrames;
		private MyResourceSinkComponent m_resourceSinkComponent;
		private IMyResourceStorageComponent m_resourceStorageComponent;
		private MySubModelComponent m_subModelComponent;

		/// <summary>
		/// Converts the per-minute rate to per-frame by treating a minute as 3600 frames and scales
		/// it by the seed count; e.g. 36 per minute with 2 seeds gives 36 / 3600 * 2 = 0.02 per
		/// frame, 2 per 100-frame update.
		/// </summary>
		private float WaterConsumptionPerFrame => m_componentDefinition.PlantWaterConsumptionPerMinute / 3600f * AmountOfSeedsRequired;

		/// <summary>
		/// Total growth time in frames, 3600 per minute; e.g. 10 minutes with a 1.5 seed multiplier
		/// gives 10 * 3600 * 1.5 = 54000 frames, which is 540 updates. Yields 0 when no definition
		/// is set.
		/// </summary>
		private float PlantGrowthTimeInFrames => m_componentDefinition != null ? m_componentDefinition.PlantGrowthMinutes * 60 * 60 * SeedGrowthTimeMultiplier : 0;

		private float SeedGrowthTimeMultiplier => m_plantedSeed?.GrowthTimeMultiplier ?? 1;

		private MyFunctionalBlock FunctionalBlock => Entity as MyFunctionalBlock;

		public override string ComponentTypeDebugString => "MyFarmPlotLogic";

		public bool IsAlive => m_plantHealthSync.Value > 0;
		/// <summary>
		/// Exact equality holds because progress is recomputed as (1 - 0 / total) * 100 once the
		/// remaining time is clamped to 0.
		/// </summary>
		public bool IsPlantFullyGrown => m_growthProgressSync.Value == 100;
		public bool IsPlantPlanted => m_plantedSeed != null;
		/// <summary>
		/// A dead plant is harvestable at any progress, so the plot can be cleared.
		/// </summary>
		public bool IsHarvestable => IsPlantPlanted && (IsPlantFullyGrown || !IsAlive);

		public MyDefinitionId OutputItem => m_plantedSeed?.OutputItemDefinitionId ?? default(SerializableDefinitionId);

		private string OutputItemName => IsPlantPlanted ? MyDefinitionManager.Static.GetDefinition(OutputItem).DisplayNameText : "";

		/// <summary>
		/// Full health is required for the rolled amount; any lower health gives the seed minimum.
		/// Both are multiplied by SeedsRequired. E.g. minimum 2, roll 4, 3 seeds: 12 at health 100,
		/// 6 at health 99.9.
		/// </summary>
		public int OutputItemAmount => IsPlantPlanted ? 
			(m_plantHealthSync.Value == 100 ? m_outputItemAmountFromRangeSync.Value : m_plantedSeed.MinimumOutput) 
			* m_componentDefinition.SeedsRequired : 0;

		public int AmountOfSeedsRequired => m_componentDefinition.SeedsRequired;

		/// <summary>
		/// Per-minute damage divided by 3600 frames; the update multiplies it by 100 per step.
		/// </summary>
		private float PlantDamageWithoutWaterPerFrame => m_componentDefinition.DamagePerMinuteWithoutWater / 3600;

		/// <summary>
		/// Three seconds are counted as 180 frames; e.g. 6 health per three seconds is 6 / 180 per
		/// frame, so 100 * 6 / 180 ≈ 3.33 health per update.
		/// </summary>
		private float HealthLossPerFrameInExtremeTemp => m_componentDefinition.HealthLossPerThreeSecondsInExtremeTemp / 180;

		public MyFarmPlotLogic()
		{
			// Blank strings give the terminal text "None" and tell the seed-id handler that
			// nothing is planted.
			m_currentCropTypeSync.SetLocalValue("");
			m_plantedSeedDefinitionIdSync.SetLocalValue("");
		}

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			// Stays null if a different definition type is passed, and most members read it
			// without checking.
			m_componentDefinition = definition as MyFarmPlotLogicDefinition;
		}


		public override void OnAddedToContainer()
		{
			base.OnAddedToContainer();
			// The sub-model, resource sink and resource storage components are fetched here and
			// used later without null checks.
			Container.TryGet(out m_subModelComponent);
			Container.TryGet(out m_resourceSinkComponent);
			Container.TryGet(out m_resourceStorageComponent);
			
			// A saved plant is restored only when its seed definition still exists; otherwise the
			// plot loads empty and the saved values are ignored.
			if (m_deserializedBuilder != null)
			{
				bool plantSeedSuccess = false;
				if (m_deserializedBuilder.PlantedSeedDefinitionId.HasValue)
				{
					plantSeedSuccess = TrySetPlantSeed(m_deserializedBuilder.PlantedSeedDefinitionId.Value);
				}

				if (plantSeedSuccess)
				{
					m_plantGrowthTimeRemainingInFrames = m_deserializedBuilder.PlantGrowthTimeRemainingInFrames;
					m_currentGrowthStageIndex = m_deserializedBuilder.CurrentGrowthStageIndex;

					// Only the server writes Sync values; clients receive them, and the growth
					// timer and stage index are kept here too so the server can continue growing.
					if (Sync.IsServer)
					{
						m_currentCropTypeSync.Value = OutputItemName;
						m_isPlantPlantedSync.Value = true;

						m_outputItemAmountFromRangeSync.Value = m_deserializedBuilder.OutputItemAmountFromRange;
						m_plantHealthSync.Value = m_deserializedBuilder.PlantHealth;
						m_causeOfDeathSync.Value = (CauseOfDeath)m_deserializedBuilder.CauseOfDeath;
						m_growTimeSync.Value = m_deserializedBuilder.GrowTime;
						// Progress is derived from the saved remaining time rather than saved
						// itself; e.g. 9000 frames left of 36000 gives 75%.
						m_growthProgressSync.Value = (1 - m_plantGrowthTimeRemainingInFrames / PlantGrowthTimeInFrames) * 100;
						m_plantedSeedDefinitionIdSync.Value = m_plantedSeed.Id.ToString();
					}
				}
			}

			var resourceSinkInfo = new MyResourceSinkInfo
			{
				ResourceTypeId = MyResourceDistributorComponent.ElectricityId,
				MaxRequiredInput = m_componentDefinition.PowerConsumption,
				RequiredInputFunc = ComputeRequiredElectricityInput
			};

			// When the sink has not been set up yet it is initialised with electricity alone;
			// otherwise electricity is added next to the resources it already accepts.
			if (m_resourceSinkComponent.AcceptedResources.Count == 0)
				m_resourceSinkComponent.Init(m_componentDefinition.ResourceSinkGroup, resourceSinkInfo, FunctionalBlock);
			else
				m_resourceSinkComponent.AddType(ref resourceSinkInfo);

			m_resourceSinkComponent.IsPoweredChanged += ResourceSinkComponent_OnIsPoweredChanged;
			m_resourceSinkComponent.Update();

			FunctionalBlock.EnabledChanged += FunctionalBlock_OnEnabledChanged;
			FunctionalBlock.SlimBlock.ComponentStack.BuildIntegrityChanged += ComponentStack_OnBuildIntegrityChanged;
			FunctionalBlock.SlimBlock.ComponentStack.IsFunctionalChanged += ComponentStack_OnIsFunctionalChanged;
			// Replaces the block's working test with the power check in
			// FunctionalBlock_OnGetIsWorking.
			FunctionalBlock.GetIsWorking += FunctionalBlock_OnGetIsWorking;


			if (!Sync.IsDedicated)
			{
				FunctionalBlock.OnDetailedInfoUpdate += OnDetailedInfoUpdate;
			}
			FunctionalBlock.SetDetailedInfoDirty();

			// Storage changes trigger a terminal info broadcast, which only the server can raise.
			if (Sync.IsServer)
				m_resourceStorageComponent.FilledRatioChanged += ResourceStorageComponent_OnFilledRatioChanged;

			// Hooked after the restore above, so values set during loading do not reach these
			// handlers through this subscription.
			m_subModelInfoSync.ValueChanged += SubModelInfoSync_ValueChanged;
			m_plantedSeedDefinitionIdSync.ValueChanged += PlantedSeedDefinitionIdSync_OnValueChanged;
		}

		/// <summary>
		/// m_plantedSeed is not synced itself, so clients derive it from the id string; a blank
		/// string clears it. Dedicated servers skip this, as their own planting and clearing code
		/// already sets the field.
		/// </summary>
		private void PlantedSeedDefinitionIdSync_OnValueChanged(SyncBase sync)
		{
			if (Sync.IsDedicated) return;
			
			if (string.IsNullOrWhiteSpace(m_plantedSeedDefinitionIdSync.Value))
			{
				m_plantedSeed = null;
				return;
			}
			
			TrySetPlantSeed(MyDefinitionId.Parse(m_plantedSeedDefinitionIdSync.Value));
		}

		/// <summary>
		/// Maps the synced model choice to a model path. With no seed known yet, only the None case
		/// can act; an out-of-range stage index leaves the current model unchanged.
		/// </summary>
		private void SubModelInfoSync_ValueChanged(SyncBase obj)
		{
			if (m_subModelInfoSync.Value.Type == SubModelType.None)
			{
				m_subModelComponent.SetModel("");
				return;
			}

			if (m_plantedSeed == null)
				return;

			switch (m_subModelInfoSync.Value.Type)
			{
				case SubModelType.DeadPlant:
					m_subModelComponent.SetModel(m_plantedSeed.DeadPlantModelPath.String);
					break;
				case SubModelType.GrowthStage:
					if (m_subModelInfoSync.Value.GrowthStageIndex >= m_plantedSeed.GrowthStages.Count
						|| m_subModelInfoSync.Value.GrowthStageIndex < 0)
						return;
					
					m_subModelComponent.SetModel(m_plantedSeed.GrowthStages[m_subModelInfoSync.Value.GrowthStageIndex].ModelPath);
					break;
			}
		}

		/// <summary>
		/// The server restarts the update timer only for a live plant and shows its saved growth
		/// stage; a dead but planted seed gets the dead model. Clients then refresh visuals.
		/// </summary>
		public override void OnAddedToScene()
		{
			if (m_plantHealthSync.Value > 0 && m_plantedSeed != null)
			{
				if (Sync.IsServer)
				{
					m_isPlantPlantedSync.Value = true;
					NeedsUpdate |= MyEntityUpdateEnum.EACH_100TH_FRAME;
					m_subModelInfoSync.Value = new SubModelInfo {Type = SubModelType.GrowthStage, GrowthStageIndex = m_currentGrowthStageIndex};
				}
			}
			else
			{
				if (m_plantedSeed != null && Sync.IsServer)
				{
					m_subModelInfoSync.Value = new SubModelInfo {Type = SubModelType.DeadPlant};
				}
			}

			if (Sync.IsDedicated)
				return;

			if (!IsPlantPlanted)
			{
				m_subModelComponent.ClearModel();
			}

			// Runs on every non-dedicated machine, so the plot colour matches its functional state
			// once it appears in the scene.
			FunctionalBlock.UpdateVisual(); // Update visual to display the farm plot status (non)functional color properly
		}

		public override void OnBeforeRemovedFromContainer()
		{
			base.OnBeforeRemovedFromContainer();
			m_resourceSinkComponent.IsPoweredChanged -= ResourceSinkComponent_OnIsPoweredChanged;
			FunctionalBlock.EnabledChanged -= FunctionalBlock_OnEnabledChanged;
			FunctionalBlock.SlimBlock.ComponentStack.BuildIntegrityChanged -= ComponentStack_OnBuildIntegrityChanged;
			FunctionalBlock.SlimBlock.ComponentStack.IsFunctionalChanged -= ComponentStack_OnIsFunctionalChanged;
			FunctionalBlock.GetIsWorking -= FunctionalBlock_OnGetIsWorking;
			FunctionalBlock.OnDetailedInfoUpdate -= OnDetailedInfoUpdate;
			// Removing a handler that was never added, as on clients here, leaves the event
			// unchanged.
			m_resourceStorageComponent.FilledRatioChanged -= ResourceStorageComponent_OnFilledRatioChanged;
		}

		/// <summary>
		/// Each call covers 100 frames, so every per-frame rate is multiplied by 100. Order
		/// matters: water is drawn first, because both damage and recovery depend on whether any
		/// water was taken.
		/// </summary>
		public override void UpdateAfterSimulation100()
		{
			base.UpdateAfterSimulation100();

			if (!Sync.IsServer)
				return;

			// A dead plant stops the timer and shows the dead model; harvesting or removal then
			// clears it.
			if (m_plantHealthSync.Value <= 0)
			{
				NeedsUpdate &= ~MyEntityUpdateEnum.EACH_100TH_FRAME;
				m_subModelInfoSync.Value = new SubModelInfo {Type = SubModelType.DeadPlant};
				return;
			}

			if (!FunctionalBlock.IsWorking)
				return;

			MyTemperatureLevel temperature = MySectorWeatherComponent.TemperatureToLevel(GetTemperatureAtPlot());
			float consumption = WaterConsumptionPerFrame * m_plantedSeed.WaterConsumptionMultiplier;
			if (IsPlantFullyGrown)
				consumption *= m_plantedSeed.FullyGrownWaterConsumptionMultiplier;
			m_plantWaterConsumptionPerFrameSync.Value = consumption;
			// Takes the full step's need or whatever is stored, whichever is less; e.g. need 2
			// with 0.5 stored takes 0.5 and the ratio drops to 0.
			double waterConsumed = Math.Min(m_resourceStorageComponent.FilledRatio * m_resourceStorageComponent.ResourceCapacity, consumption * 100.0f);
			double fillRatio = Math.Max(0, m_resourceStorageComponent.FilledRatio - waterConsumed / m_resourceStorageComponent.ResourceCapacity);
			m_resourceStorageComponent.ChangeFilledRatio(fillRatio, Sync.IsServer);

			// Any nonzero amount counts as enough, so only a completely empty tank damages the
			// plant and halts growth.
			bool enoughWater = waterConsumed != 0;
			if (!enoughWater)
			{
				// E.g. 30 damage per minute costs 30 / 3600 * 100 ≈ 0.83 health per update.
				m_plantHealthSync.Value = Math.Max(0, m_plantHealthSync.Value - PlantDamageWithoutWaterPerFrame * 100);
				if (m_plantHealthSync.Value <= 0)
				{
					m_causeOfDeathSync.Value = CauseOfDeath.LowWater;
				}
			}

			// Extreme heat or cold damages the plant even when watered and blocks recovery for
			// that update.
			if (temperature == MyTemperatureLevel.ExtremeFreeze || temperature == MyTemperatureLevel.ExtremeHot)
			{
				m_plantHealthSync.Value = Math.Max(0, m_plantHealthSync.Value - 100 * HealthLossPerFrameInExtremeTemp);
				if (m_plantHealthSync.Value <= 0)
				{
					m_causeOfDeathSync.Value = CauseOfDeath.TemperatureExposure;
				}
			}
			else if (m_plantHealthSync.Value != 100 && enoughWater)
			{
				// Recovery uses the seed's per-minute rate the same way; e.g. 18 per minute adds
				// 0.5 health per update, capped at 100.
				float healthRegainPerFrame = m_plantedSeed.HealthRecoveryRate / 3600;
				float newHealth = m_plantHealthSync.Value + 100 * healthRegainPerFrame;
				m_plantHealthSync.Value = Math.Min(100, newHealth);
			}

			if (!IsPlantFullyGrown && enoughWater)
			{
				// The stage is compared before and after the timer moves so the model sync is
				// written only when the stage changes.
				int modelIndexBeforeGrowthUpdate = GetCurrentModelIndex();
				m_plantGrowthTimeRemainingInFrames -= 100;
				m_plantGrowthTimeRemainingInFrames = Math.Max(m_plantGrowthTimeRemainingInFrames, 0);
				int modelIndexAfterGrowthUpdate = GetCurrentModelIndex();
				m_growthProgressSync.Value = 
					(1 - m_plantGrowthTimeRemainingInFrames / PlantGrowthTimeInFrames) * 100;

				// On the update that finishes growth, the output roll happens once, and grow time
				// gets 100/60 seconds here instead of below, because the remaining time is already
				// clamped to 0.
				if (IsPlantFullyGrown)
				{
					m_outputItemAmountFromRangeSync.Value = MyRandom.Instance.Next(m_plantedSeed.MinimumOutput, 
						m_plantedSeed.MaximumOutput);
					m_growTimeSync.Value += (100 - Math.Abs(m_plantGrowthTimeRemainingInFrames)) / 60;
					
				}

				if (modelIndexBeforeGrowthUpdate != modelIndexAfterGrowthUpdate)
				{
					m_currentGrowthStageIndex = modelIndexAfterGrowthUpdate;
					m_subModelInfoSync.Value = new SubModelInfo {Type = SubModelType.GrowthStage, GrowthStageIndex = modelIndexAfterGrowthUpdate};
				}
			}

			// A plant that is alive but stalled by lack of water still counts grow time.
			if (m_plantHealthSync.Value > 0 && !IsPlantFullyGrown)
				m_growTimeSync.Value += 100f / 60;

			// Sends fresh terminal text to clients after every step.
			OnDetailedInfoChanged();
		}

		/// <summary>
		/// A missing definition is logged and reported as false, so callers can load or sync an
		/// unknown seed without throwing.
		/// </summary>
		private bool TrySetPlantSeed(MyDefinitionId definitionId)
		{
			if (MyDefinitionManager.Static.TryGetDefinition(definitionId, out MySeedItemDefinition definition))
			{
				m_plantedSeed = definition;
				return true;
			}
			
			MyLog.Default.Warning($"Farm plot seed definition not found: {definitionId}. Plant will not be used.");
			return false;

		}
		
		/// <summary>
		/// Starts from the sector temperature at the block and, inside an airtight room, blends
		/// toward 0.5 by the room's oxygen level: full oxygen gives 0.5, no oxygen keeps the
		/// outside value, half oxygen gives the midpoint.
		/// </summary>
		private float GetTemperatureAtPlot()
		{
			Vector3D position = ((VRage.Game.ModAPI.Ingame.IMyEntity)Entity).GetPosition();
			float temperature = MySectorWeatherComponent.GetTemperatureInPoint(position);

			MyCubeGrid cubeGrid = FunctionalBlock.CubeGrid;
			MyGridGasSystem oxygenProperties = cubeGrid?.GridSystems?.GasSystem;

			if (oxygenProperties != null)
			{
				Vector3I cubePosition = cubeGrid.WorldToGridInteger(position);
				MyOxygenRoom room = oxygenProperties.GetOxygenRoomForCubeGridPosition(ref cubePosition);
				if (room != null && room.IsAirtight)
				{
					float oxygenLevel = room.OxygenLevel(cubeGrid.GridSize);
					temperature = MathHelper.Lerp(temperature, 0.5f, oxygenLevel);
				}
			}

			return temperature;
		}

		/// <summary>
		/// Asks the server to run ClearFarmPlot; the server checks the sender's access before it
		/// runs.
		/// </summary>
		public void RequestRemovePlant(bool playEffects = true)
		{
			MyMultiplayer.RaiseEvent(this, x => x.ClearFarmPlot, playEffects);
		}
		
		/// <summary>
		/// Plants a specific seed in the farm plot.
		/// </summary>
		public bool PlantSeed(MyDefinitionId seedItemDefinitionId)
		{
			// Passes the required count as the available amount, so the item-count check always
			// passes and no inventory is used.
			if (!Sync.IsServer)
				return false;
			return PlantSeed_Internal(AmountOfSeedsRequired, seedItemDefinitionId);
		}

		public void RequestPlantSeed(IMyInventoryItem inventoryItem)
		{
			// Plants from one specific inventory stack; only that stack's amount is checked
			// against the seed requirement.
			MyMultiplayer.RaiseEvent(this, x => x.PlantSeed_Server, inventoryItem.ItemId);
		}

		[Reliable]
		[Server(ValidationType.Access | ValidationType.Controlled)]
		private void PlantSeed_Server(uint itemId)
		{
			// The seeds come from the sending player's character inventory; a missing player,
			// character or item turns into null values that PlantSeed_Internal rejects.
			var sender = MyEventContext.Current.Sender;
			MyPlayer player = MySession.Static.Players.GetPlayer(sender.Value);
			MyInventory inventory = player?.Character?.GetInventory();
			var item = inventory?.GetItemByID(itemId);
			if (!PlantSeed_Internal(item?.Amount, item?.Content.GetId()))
			{
				MyMultiplayer.RaiseEvent(this, x => x.PlantSeed_Result, false, sender);
				return;
			}
			
			// Seeds are taken only after planting succeeded, and only the required count.
			inventory?.RemoveItems(itemId, AmountOfSeedsRequired);
			MyMultiplayer.RaiseEvent(this, x => x.PlantSeed_Result, true, sender);
		}

		[Reliable]
		[Server(ValidationType.Access | ValidationType.Controlled)]
		private void PlantSeed_Server(SerializableDefinitionId itemDefinitionId)
		{
			var sender = MyEventContext.Current.Sender;
			MyPlayer player = MySession.Static.Players.GetPlayer(sender.Value);
			MyInventory inventory = player?.Character?.GetInventory();
			
			if (!PlantSeed_Internal(inventory?.GetItemAmount(itemDefinitionId), itemDefinitionId))
			{
				MyMultiplayer.RaiseEvent(this, x => x.PlantSeed_Result, false, sender);
				return;
			}
			
			inventory?.RemoveItemsOfType(AmountOfSeedsRequired, itemDefinitionId);
			MyMultiplayer.RaiseEvent(this, x => x.PlantSeed_Result, true, sender);
		}

		/// <summary>
		/// Refuses a second seed while one is planted, a non-seed definition, too few items, a
		/// non-functional block or a seed outside the whitelist; a null whitelist allows every
		/// seed. On success all plant state is reset and the update timer starts.
		/// </summary>
		private bool PlantSeed_Internal(MyFixedPoint? amount, MyDefinitionId? itemDefinitionId)
		{
			if (!Sync.IsServer || !itemDefinitionId.HasValue || !amount.HasValue || IsPlantPlanted ||
			    MyDefinitionManager.Static.GetDefinition(itemDefinitionId.Value) is not MySeedItemDefinition seedDefinition)
				return false;
			
			bool enoughItems = amount >= AmountOfSeedsRequired;
			bool isInvalidSeedItem = m_componentDefinition.WhitelistedSeeds != null
			                         && !m_componentDefinition.WhitelistedSeeds.Contains(seedDefinition.Id);
			
			if (!enoughItems || !FunctionalBlock.IsFunctional || isInvalidSeedItem)
				return false;

			m_plantedSeed = seedDefinition;
			// Set before the model info so m_plantedSeed is known when the model handler runs.
			m_plantedSeedDefinitionIdSync.Value = seedDefinition.Id.ToString();
			m_currentCropTypeSync.Value = OutputItemName;
			m_plantGrowthTimeRemainingInFrames = PlantGrowthTimeInFrames;
			m_subModelInfoSync.Value = new SubModelInfo {Type = SubModelType.GrowthStage, GrowthStageIndex = 0};
			m_plantHealthSync.Value = 100;
			m_causeOfDeathSync.Value = CauseOfDeath.None;
			m_growthProgressSync.Value = 0;
			m_growTimeSync.Value = 0;
			m_isPlantPlantedSync.Value = true;
			NeedsUpdate |= MyEntityUpdateEnum.EACH_100TH_FRAME;
			
			return true;
		}


		[Reliable]
		[Client]
		private void PlantSeed_Result(bool success)
		{
			OnPlantResult?.Invoke(success);
		}

		/// <summary>
		/// Server-side harvest into any inventory, such as a collector. A dead plant, or an empty
		/// plot whose health is 0, returns true and is removed only when asked. A live plant must
		/// be fully grown and fit into the inventory in full, or false is returned and nothing
		/// changes.
		/// </summary>
		public bool Harvest(IMyInventory inventory, bool removeDeadPlant)
		{
			if (!Sync.IsServer)
				return false;

			if (!IsAlive)
			{
				if (removeDeadPlant)
					RemovePlant();
				return true;
			}

			if (!IsPlantFullyGrown)
				return false;
			
			var item = MyObjectBuilderSerializerKeen.CreateNewObject(OutputItem) as MyObjectBuilder_PhysicalObject;
			if (inventory.CanAddItemAmount(new MyInventoryItem(OutputItemAmount, item, 1f), OutputItemAmount))
			{
				inventory.AddItems(OutputItemAmount, item);
				// Collector harvests are counted under the Steam id of the block owner, not of a
				// player who is present.
				if (inventory.Owner is MyCubeBlock ownerBlock)
				{
					ulong steamId = MySession.Static.Players.TryGetSteamId(ownerBlock.OwnerId);
					CountHarvestedByCollectorIntoAnalytics(steamId, OutputItemAmount);
				}
				RemovePlant();
				return true;

			}
			
			return false;
		}
		
		public void RequestPlantSeed(MyDefinitionId seedItemDefinitionId)
		{
			MyMultiplayer.RaiseEvent(this, x => x.PlantSeed_Server, (SerializableDefinitionId)seedItemDefinitionId);
		}

		public bool IsSeedItemWhitelisted(IMyInventoryItem item)
		{
			// Rejects any non-seed item; a null whitelist accepts every seed.
			if (MyDefinitionManager.Static.GetDefinition(item.Content.GetId()) is not MySeedItemDefinition seedDefinition)
				return false;
			
			return m_componentDefinition.WhitelistedSeeds == null || m_componentDefinition.WhitelistedSeeds.Contains(seedDefinition.Id);
		}

		public void RequestHarvest(bool removeDeadPlant)
		{
			MyMultiplayer.RaiseEvent(this, x => x.HarvestIntoPlayersInventory_Server, removeDeadPlant);
		}

		[Reliable]
		[Server(ValidationType.Access | ValidationType.Controlled)]
		private void HarvestIntoPlayersInventory_Server(bool removeDeadPlant)
		{
			var sender = MyEventContext.Current.Sender;
			MyPlayer player = MySession.Static.Players.GetPlayer(sender.Value);

			if (IsPlantPlanted && !IsAlive && removeDeadPlant)
			{
				RemovePlant();
				MyMultiplayer.RaiseEvent(this, x => x.Harvest_Result, true, 0, sender);
				return;
			}
			
			if (player?.Character == null || 
				!IsPlantFullyGrown ||
				!IsAlive ||
				!FunctionalBlock.IsFunctional)
			{
				MyMultiplayer.RaiseEvent(this, x => x.Harvest_Result, false, 0, sender);
			}
			else
			{
				var inventory = player.Character.GetInventory();
				var item = MyObjectBuilderSerializerKeen.CreateNewObject(OutputItem) as MyObjectBuilder_PhysicalObject;
				if (((IMyInventory)inventory).CanAddItemAmount(new MyInventoryItem(OutputItemAmount, item, 1f), OutputItemAmount))
				{
					inventory.AddItems(OutputItemAmount, item);
					MyMultiplayer.RaiseEvent(this, x => x.Harvest_Result, true, OutputItemAmount, sender);
					// Counted under the sender's id before the plant is removed, because
					// OutputItemAmount reads the seed that RemovePlant clears.
					CountHarvestedIntoAnalytics(sender.Value, OutputItemAmount);
					RemovePlant();
				}
				else
				{
					MyMultiplayer.RaiseEvent(this, x => x.Harvest_Result, false, 0, sender);
				}
			}
		}

		[Reliable]
		[Client]
		private void Harvest_Result(bool success, int amount)
		{
			OnHarvestResult?.Invoke(success);
			// Counts every reply this client receives, success or failure.
			MySession.Static.NumberHarvests++;
		}


		/// <summary>
		/// Adds to the player's running total, creating the entry on first harvest.
		/// </summary>
		private void CountHarvestedIntoAnalytics(ulong playerId, int amount)
		{
			if (MySession.Static.NumberHarvestedItems.ContainsKey(playerId))
				MySession.Static.NumberHarvestedItems[playerId] += amount;
			else
				MySession.Static.NumberHarvestedItems.Add(playerId, amount);
		}

		private void CountHarvestedByCollectorIntoAnalytics(ulong playerId, int amount)
		{
			if (MySession.Static.NumberCollectorHarvestedItems.ContainsKey(playerId))
				MySession.Static.NumberCollectorHarvestedItems[playerId] += amount;
			else
				MySession.Static.NumberCollectorHarvestedItems.Add(playerId, amount);
		}

		/// <summary>
		/// Used where the power line is not wanted; builds a fresh text with the same rules as the
		/// terminal info.
		/// </summary>
		public string GetDetailedInfoWithoutRequiredInput()
		{
			StringBuilder detailedInfoBuilder = new StringBuilder();
			UpdateDetailedInfo(detailedInfoBuilder, false);
			return detailedInfoBuilder.ToString();
		}

		/// <summary>
		/// The direct server path to ClearFarmPlot; returns false on clients or when nothing is
		/// planted.
		/// </summary>
		public bool RemovePlant(bool playSoundAndEffect = true)
		{
			if (!Sync.IsServer || !IsPlantPlanted)
				return false;
			
			ClearFarmPlot(playSoundAndEffect);
			return true;
		}

		/// <summary>
		/// Sent to every client; the dedicated server itself plays nothing.
		/// </summary>
		[Reliable]
		[Server]
		[Broadcast]
		private void PlayHarvestSoundAndEffect()
		{
			if (Sync.IsDedicated)
				return;

			if (m_componentDefinition.ItemGatherSound != null && FunctionalBlock.m_soundEmitter != null)
			{
				FunctionalBlock.m_soundEmitter.PlaySound(m_componentDefinition.ItemGatherSound, true);
			}
			
			var effectString = m_componentDefinition.ItemGatherParticleEffect.ToString();
			if (!String.IsNullOrWhiteSpace(effectString))
			{
				// Places the effect at the plant model's offset within the block, then moves it
				// along the block's up axis by the configured shift; it is attached to the block's
				// render parent.
				Matrix particleLocalMatrix = (m_subModelComponent.SubModelOffset ?? Matrix.Identity) * FunctionalBlock.PositionComp.LocalMatrixRef;
				var particleMatrix = (MatrixD)particleLocalMatrix;
				particleMatrix.Translation += particleMatrix.Up * m_componentDefinition.ParticleEffectUpPositionShift;
				
				var particleWorldPosition = FunctionalBlock.PositionComp.WorldMatrixRef.Translation;
				if (MyParticlesManager.TryCreateParticleEffect(effectString, ref particleMatrix, ref particleWorldPosition, FunctionalBlock.Render.ParentIDs[0], out var effect))
				{
					float scale = m_componentDefinition.ParticleEffectScaling;
					// With model scaling on, larger plant models get proportionally larger effects
					// via the bounding box perimeter.
					if (m_componentDefinition.ScaleParticleEffectByModelSize)
						scale *= m_subModelComponent.ModelBoundingBox.Perimeter;
					effect.UserScale = scale;
				}
			}
		}

		/// <summary>
		/// Reached directly from RemovePlant on the server or as an access-checked event from
		/// RequestRemovePlant. Every synced value returns to its empty state, so clients drop their
		/// seed and model too.
		/// </summary>
		[Reliable]
		[Server(ValidationType.Access | ValidationType.Controlled)]
		private void ClearFarmPlot(bool playSoundAndEffect)
		{
			if (!IsPlantPlanted)
				return;

			m_plantedSeed = null;
			m_currentCropTypeSync.Value = "";
			m_plantGrowthTimeRemainingInFrames = 0;
			m_subModelInfoSync.Value = new SubModelInfo { Type = SubModelType.None };
			m_plantHealthSync.Value = 0;
			m_causeOfDeathSync.Value = CauseOfDeath.None;
			m_growthProgressSync.Value = 0;
			m_growTimeSync.Value = 0;
			m_isPlantPlantedSync.Value = false;
			m_currentGrowthStageIndex = 0;
			m_plantedSeedDefinitionIdSync.Value = "";

			// Stops the growth timer; planting again restarts it.
			NeedsUpdate &= ~MyEntityUpdateEnum.EACH_100TH_FRAME;

			if (playSoundAndEffect)
				MyMultiplayer.RaiseEvent(this, x => x.PlayHarvestSoundAndEffect);
		}

		/// <summary>
		/// Asks the server-invoked broadcast below to refresh the terminal text on clients.
		/// </summary>
		private void OnDetailedInfoChanged()
		{
			MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoLimitedBroadcast);
		}

		[Reliable]
		[ServerInvoked]
		[BroadcastTerminalInfo]
		private void UpdateDetailedInfoLimitedBroadcast()
		{
			UpdateDetailedInfo();
		}

		/// <summary>
		/// Rebuilds the block's own detailed info and raises a properties change so an open
		/// terminal redraws.
		/// </summary>
		private void UpdateDetailedInfo()
		{
			if (Sync.IsDedicated)
				return;

			FunctionalBlock.ClearDetailedInfo();
			UpdateDetailedInfo(FunctionalBlock.DetailedInfo);
			FunctionalBlock.RaisePropertiesChanged();
		}

		private void OnDetailedInfoUpdate(StringBuilder info)
		{
			UpdateDetailedInfo(info);
		}

		/// <summary>
		/// Reads only synced values and the shared storage ratio, so a client can build the text
		/// without knowing the seed. Growth progress and water usage are shown for a live plant,
		/// grow time and health for any planted one, cause of death only for a dead plant with a
		/// known cause.
		/// </summary>
		private void UpdateDetailedInfo(StringBuilder detailedInfoBuilder, bool includeRequiredInput = true)
		{
			detailedInfoBuilder.Clear();
			if (includeRequiredInput)
			{
				detailedInfoBuilder.AppendStringBuilder(MyTexts.Get(MySpaceTexts.BlockPropertiesText_MaxRequiredInput));
				MyValueFormatter.AppendWorkInBestUnit(m_resourceSinkComponent.MaxRequiredInputByType(MyResourceDistributorComponent.ElectricityId), detailedInfoBuilder);
				detailedInfoBuilder.Append("\n");
				detailedInfoBuilder.Append("\n");
			}
			
			detailedInfoBuilder.AppendStringBuilder(MyTexts.Get(MySpaceTexts.BlockPropertyProperties_CurrentCropType));
			detailedInfoBuilder.Append(string.IsNullOrWhiteSpace(m_currentCropTypeSync.Value) ? "None" : m_currentCropTypeSync.Value);
			detailedInfoBuilder.Append("\n");

			if (m_isPlantPlantedSync.Value && m_plantHealthSync.Value > 0)
			{
				detailedInfoBuilder.AppendStringBuilder(
					MyTexts.Get(MySpaceTexts.BlockPropertyProperties_GrowthProgress));
				detailedInfoBuilder.Append(MyValueFormatter.GetFormatedFloat(m_growthProgressSync.Value, 2));
				detailedInfoBuilder.Append("%\n");
			}

			if (m_isPlantPlantedSync.Value)
			{
				detailedInfoBuilder.AppendStringBuilder(
					MyTexts.Get(MySpaceTexts.BlockPropertyProperties_GrowTime));
				MyValueFormatter.AppendTimeExact(MathHelper.RoundToInt(m_growTimeSync.Value), detailedInfoBuilder);
				detailedInfoBuilder.Append("\n");
			}

			if (m_isPlantPlantedSync.Value)
			{
				detailedInfoBuilder.AppendStringBuilder(
					MyTexts.Get(MySpaceTexts.BlockPropertyProperties_CropHealth));
				detailedInfoBuilder.Append(MyValueFormatter.GetFormatedFloat(m_plantHealthSync.Value, 2));
				detailedInfoBuilder.Append("%\n");
			}

			detailedInfoBuilder.AppendStringBuilder(MyTexts.Get(MySpaceTexts.BlockPropertyProperties_WaterLevel));
			// An exactly empty tank reads Empty, below half reads Low, otherwise High; e.g. a
			// ratio of 0.49 shows Low.
			if (m_resourceStorageComponent.FilledRatio == 0)
				detailedInfoBuilder.Append(MyTexts.Get(MySpaceTexts.BlockPropertyProperties_WaterLevel_Empty));
			else if (m_resourceStorageComponent.FilledRatio < 0.5)
				detailedInfoBuilder.Append(MyTexts.Get(MySpaceTexts.BlockPropertyProperties_WaterLevel_Low));
			else
				detailedInfoBuilder.Append(MyTexts.Get(MySpaceTexts.BlockPropertyProperties_WaterLevel_High));
			detailedInfoBuilder.Append("\n");

			if (m_isPlantPlantedSync.Value && m_plantHealthSync.Value > 0)
			{
				// The synced per-frame rate times 3600 frames gives the per-minute figure shown.
				float consumption = m_plantWaterConsumptionPerFrameSync.Value * 3600;
				MyTexts.AppendFormat(detailedInfoBuilder, MySpaceTexts.BlockPropertyProperties_WaterUsage, MyValueFormatter.GetFormatedFloat(consumption, 1));
				detailedInfoBuilder.Append("\n");
			}
			if (m_isPlantPlantedSync.Value && m_plantHealthSync.Value <= 0 && m_causeOfDeathSync.Value != CauseOfDeath.None)
			{
				StringBuilder causeOfDeathBuilder = new StringBuilder();
				switch (m_causeOfDeathSync.Value)
				{
					case CauseOfDeath.LowWater:
						causeOfDeathBuilder = MyTexts.Get(MySpaceTexts.BlockPropertyProperties_CauseOfDeath_LowWater);
						break;
					case CauseOfDeath.TemperatureExposure:
						causeOfDeathBuilder = MyTexts.Get(MySpaceTexts.BlockPropertyProperties_CauseOfDeath_Exposure);
						break;
					case CauseOfDeath.FarmPlotDamaged:
						causeOfDeathBuilder = MyTexts.Get(MySpaceTexts.BlockPropertyProperties_CauseOfDeath_Damaged);
						break;
				}
				detailedInfoBuilder.Append("\n");
				MyTexts.AppendFormat(detailedInfoBuilder, MySpaceTexts.BlockPropertyProperties_CauseOfDeath, causeOfDeathBuilder);
				detailedInfoBuilder.Append("\n");
			}
		}

		/// <summary>
		/// Uses strict less-than for the current stage but less-or-equal for later ones, scanning
		/// only forward. E.g. stage maxima 30, 70, 100 at stage 0: 25% stays 0, 30% or 45% moves to
		/// 1, 85% moves to 2. Past every maximum, the last stage is returned.
		/// </summary>
		private int GetCurrentModelIndex()
		{
			float growth = (1 - m_plantGrowthTimeRemainingInFrames / PlantGrowthTimeInFrames) * 100;

			GrowthStage currentGrowthStage = m_plantedSeed.GrowthStages[m_currentGrowthStageIndex];
			if (growth < currentGrowthStage.MaxCompletionPercentage)
			{
				return m_currentGrowthStageIndex;
			}

			for (int i = m_currentGrowthStageIndex + 1; i < m_plantedSeed.GrowthStages.Count; i++)
			{
				GrowthStage growthStage = m_plantedSeed.GrowthStages[i];
				if (growth <= growthStage.MaxCompletionPercentage)
				{
					return i;
				}
			}

			return m_plantedSeed.GrowthStages.Count - 1;
		}

		// On block's isWorking override
		private bool FunctionalBlock_OnGetIsWorking()
		{
			// The block counts as working exactly when its electricity sink is powered.
			return m_resourceSinkComponent.IsPoweredByType(MyResourceDistributorComponent.ElectricityId);
		}

		private void ComponentStack_OnBuildIntegrityChanged(MyComponentStack myComponentStack, float oldIntegrity,
			float integrity)
		{
			KillPlantIfBlockNotFunctional();
		}

		private void ComponentStack_OnIsFunctionalChanged()
		{
			KillPlantIfBlockNotFunctional();
		}

		/// <summary>
		/// Damage below functional integrity kills the plant on the server with the damaged cause;
		/// a block that is not fully built also loses the plant, without effects. The growth timer
		/// is zeroed on every machine.
		/// </summary>
		private void KillPlantIfBlockNotFunctional()
		{
			if (!FunctionalBlock.IsFunctional && m_plantedSeed != null)
			{
				if (Sync.IsServer)
				{
					m_plantHealthSync.Value = 0f;
					m_causeOfDeathSync.Value = CauseOfDeath.FarmPlotDamaged;
					m_subModelInfoSync.Value = new SubModelInfo {Type = SubModelType.DeadPlant};

					if (!FunctionalBlock.IsBuilt)
						RemovePlant(false);
				}

				m_plantGrowthTimeRemainingInFrames = 0;
			}

			UpdateState();
		}

		private void FunctionalBlock_OnEnabledChanged(MyTerminalBlock block)
		{
			UpdateState();
		}

		/// <summary>
		/// Restarts the server timer when a planted block is working again; a dead plant is stopped
		/// again by the next update. The sink is refreshed so power demand follows the enabled
		/// state.
		/// </summary>
		private void UpdateState()
		{
			if (m_plantedSeed != null && FunctionalBlock.IsWorking && Sync.IsServer)
			{
				NeedsUpdate |= MyEntityUpdateEnum.EACH_100TH_FRAME;
			}

			m_resourceSinkComponent.Update();
		}

		private void ResourceSinkComponent_OnIsPoweredChanged()
		{
			// Power loss or gain changes IsWorking, which the update uses to skip growth.
			FunctionalBlock.UpdateIsWorking();
			m_resourceSinkComponent.Update();
		}

		/// <summary>
		/// Demand is all or nothing: the full definition value while enabled and functional, zero
		/// otherwise.
		/// </summary>
		private float ComputeRequiredElectricityInput()
		{
			if (!FunctionalBlock.Enabled || !FunctionalBlock.IsFunctional)
				return 0f;
			return m_componentDefinition.PowerConsumption;
		}

		/// <summary>
		/// Plant fields are written only when a seed is planted; an empty plot saves the builder's
		/// defaults, and the growth progress is rebuilt from the remaining time on load.
		/// </summary>
		public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
		{
			var builder = base.Serialize(copy) as MyObjectBuilder_FarmPlotLogic;
			if (m_plantedSeed != null)
			{
				builder!.PlantGrowthTimeRemainingInFrames = m_plantGrowthTimeRemainingInFrames;
				builder.PlantedSeedDefinitionId = m_plantedSeed.Id;
				builder.PlantHealth = m_plantHealthSync.Value;
				builder.CauseOfDeath = (int)m_causeOfDeathSync.Value;
				builder.GrowTime = m_growTimeSync.Value;
				builder.CurrentGrowthStageIndex = m_currentGrowthStageIndex;
				builder.OutputItemAmountFromRange = m_outputItemAmountFromRangeSync.Value;
			}

			return builder;
		}

		private void ResourceStorageComponent_OnFilledRatioChanged(IMyResourceStorageComponent component, double oldValue, double newValue)
		{
			OnDetailedInfoChanged();
		}

		public override void Deserialize(MyObjectBuilder_ComponentBase builder)
		{
			base.Deserialize(builder);
			// Only stored here; it is applied in OnAddedToContainer, so this must run before the
			// component is added to its container.
			m_deserializedBuilder = builder as MyObjectBuilder_FarmPlotLogic;
		}

		public override bool IsSerialized()
		{
			return true;
		}
	}
}
