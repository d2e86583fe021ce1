/*
 * Turns solar output into periodic item production for a functional block. On the server, each
 * 100-frame update subtracts 100 times the solar component's MaxOutput from a remaining-frames
 * counter. Every time the counter reaches zero, one batch is produced through the item producer
 * component and the counter is refilled by one production period. Rate, time to next batch,
 * progress and MaxOutput live in server-owned synced values and are also pushed through a
 * broadcast event, which clients store locally and show as terminal detailed info.
 * OnAddedToContainer only calls OnAddedToScene after it finds the item producer, solar logic and
 * resource sink components. OnRemovedFromScene undoes the subscriptions made there.
 */
using System;
using System.Text;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.Graphics;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.Network;
using VRage.Sync;
using VRage.Utils;
using VRageMath;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI;
using SpaceEngineers.Game.EntityComponents.GameLogic;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>
    /// Needs a functional block entity; the item producer, solar logic and resource sink components
    /// are looked up in the same container rather than created here.
    /// </summary>
    [MyComponentType(typeof(MySolarFoodGenerator), typeof(IMySolarFoodGenerator), typeof(Sandbox.ModAPI.Ingame.IMySolarFoodGenerator))]
    [MyComponentBuilder(typeof(MyObjectBuilder_SolarFoodGenerator))]
    [MyEntityDependencyType(typeof(IMyFunctionalBlock))]
    public class MySolarFoodGenerator : MyUpdatingEntityComponent, IMySolarFoodGenerator, Sandbox.ModAPI.Ingame.IMySolarFoodGenerator
    {
        /// <summary>
        /// Time in Frames, 60f frames = 1 second
        /// </summary>
        private float ItemProductionFrames => (m_componentDefinition?.ProductionTime ?? 0) * 60f;

        /// <summary>
        /// Four emissive material names, used by UpdateEmissivity as a bar of four segments indexed
        /// 0 to 3.
        /// </summary>
        private static readonly string[] m_emissiveTextureNames = { "Emissive0", "Emissive1", "Emissive2", "Emissive3" };

        private MySolarFoodGeneratorDefinition m_componentDefinition;
        private MyItemProducerComponent m_itemProducerComponent;
        /// <summary>
        /// Full-output frames still needed before the next batch; it is reduced by 100 × MaxOutput
        /// per update, refilled by ItemProductionFrames, and kept at 0 or above when saved or
        /// loaded.
        /// </summary>
        private float m_itemProductionRemainingFrames;
        private MyResourceSinkComponent m_resourceSinkComponent;
        private MyNewSolarGameLogicComponent m_solarGameLogicComponent;

        /// <summary>
        /// Null when the entity is not a MyFunctionalBlock, so most handlers check it before use.
        /// </summary>
        private MyFunctionalBlock FunctionalBlock => Entity as MyFunctionalBlock;

        public override string ComponentTypeDebugString => "MySolarFoodGenerator";

        /// <summary>
        /// Held by Deserialize so that OnAddedToContainer can copy the saved values; nothing is
        /// restored if Deserialize has not run by then.
        /// </summary>
        private MyObjectBuilder_SolarFoodGenerator m_deserializeBuilder;
        /// <summary>
        /// Only the server writes these values; clients get them through sync or through
        /// SetLocalValue in UpdateDetailedInfoLimitedBroadcast.
        /// </summary>
        private readonly Sync<float, SyncDirection.FromServer> m_itemsPerMinute;
        public float ItemsPerMinute => m_itemsPerMinute.Value;
        /// <summary>
        /// NaN means no batch is coming because the block is idle; UpdateDetailedInfo then shows
        /// N/A.
        /// </summary>
        private readonly Sync<float, SyncDirection.FromServer> m_timeRemainingUntilNextBatch;
        public float TimeRemainingUntilNextBatch => m_timeRemainingUntilNextBatch.Value;
        /// <summary>
        /// Fraction from 0 to 1 of the current batch already done.
        /// </summary>
        readonly Sync<float, SyncDirection.FromServer> m_progress;
        /// <summary>
        /// Last MaxOutput the server saw, shown as the efficiency percentage.
        /// </summary>
        readonly Sync<float, SyncDirection.FromServer> m_maxOutputSync;

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            // A definition of another type leaves this null, so ItemProductionFrames becomes 0.
            m_componentDefinition = definition as MySolarFoodGeneratorDefinition;
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
            if (m_deserializeBuilder != null)
            {
                // Negative saved counters are clamped to 0, and the zero check below then turns
                // them into a full period.
                m_itemProductionRemainingFrames = MathHelper.Max(m_deserializeBuilder.ItemProductionRemainingFrames, 0f);
                m_itemsPerMinute.Value = m_deserializeBuilder.ItemsPerMinute;
                m_timeRemainingUntilNextBatch.Value = m_deserializeBuilder.TimeRemainingUntilNextBatch;
                m_progress.Value = m_deserializeBuilder.Progress;
            }

            // Any missing sibling component stops setup here, so OnAddedToScene is not called from
            // this method and the component fields stay unset.
            if (!Container.TryGet(out m_itemProducerComponent))
                return;
            if (!Container.TryGet(out m_solarGameLogicComponent))
                return;
            if (!Container.TryGet(out m_resourceSinkComponent))
                return;

            if (FunctionalBlock == null)
                return;

            // A zero counter means a new block or a clamped save, so a full period starts; for
            // example, ProductionTime 2.5 s gives 150 frames.
            if (m_itemProductionRemainingFrames == 0f)
                m_itemProductionRemainingFrames = ItemProductionFrames;

            // Covers a component added to a block already in the scene;
            // OnBeforeRemovedFromContainer mirrors this with OnRemovedFromScene.
            if (FunctionalBlock.InScene)
                OnAddedToScene();
        }

        public override void OnAddedToScene()
        {
            base.OnAddedToScene();
            // ComputeRequiredInput is the demand callback, so power demand falls to 0 when the
            // block is disabled or not functional.
            m_resourceSinkComponent.Init(m_componentDefinition.ResourceSinkGroup, m_componentDefinition.PowerConsumption, ComputeRequiredInput, FunctionalBlock);
            m_resourceSinkComponent.IsPoweredChanged += ResourceSinkComponent_OnIsPoweredChanged;
            m_resourceSinkComponent.Update();
            m_solarGameLogicComponent.OnProductionChanged += OnSolarMaxOutputChanged;
            // Starts 100-frame updates; UpdateAfterSimulation100 clears the flag when production
            // stops, and UpdateState sets it again when the block works with nonzero output.
            NeedsUpdate = MyEntityUpdateEnum.EACH_100TH_FRAME;
            FunctionalBlock.EnabledChanged += FunctionalBlock_OnEnabledChanged;
            FunctionalBlock.SlimBlock.ComponentStack.IsFunctionalChanged += ComponentStack_OnIsFunctionalChanged;
            FunctionalBlock.IsWorkingChanged += FunctionalBlock_OnIsWorkingChanged;
            FunctionalBlock.OnBlockUpdateVisual += FunctionalBlock_OnBlockUpdateVisual;
            // IsWorking then depends on the sink receiving electricity.
            FunctionalBlock.GetIsWorking += FunctionalBlock_OnGetIsWorking;
            if (!Sync.IsDedicated)
            {
                FunctionalBlock.OnDetailedInfoUpdate += OnDetailedInfoUpdate;
            }
            FunctionalBlock.SetDetailedInfoDirty();
        }

        private void OnSolarMaxOutputChanged()
        {
            UpdateState();
        }

        private void OnDetailedInfoChanged()
        {
            // Sends all four displayed values in one reliable event, so the terminal text on
            // clients changes together.
            MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoLimitedBroadcast, m_itemsPerMinute.Value,
                m_timeRemainingUntilNextBatch.Value, m_progress.Value, m_maxOutputSync.Value);
        }

        [Reliable][ServerInvoked][BroadcastTerminalInfo]
        private void UpdateDetailedInfoLimitedBroadcast(float itemsPerMinute, float timeRemainingUntilNextBatch, float progress, float maxOutput)
        {
            // Dedicated servers and detached components ignore the event; otherwise the values are
            // written into the local sync copies and the terminal is refreshed only if it is open.
            if (Sync.IsDedicated || FunctionalBlock == null)
            {
                return;
            }

            m_itemsPerMinute.SetLocalValue(itemsPerMinute);
            m_timeRemainingUntilNextBatch.SetLocalValue(timeRemainingUntilNextBatch);
            m_progress.SetLocalValue(progress);
            m_maxOutputSync.SetLocalValue(maxOutput);
            FunctionalBlock.SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
        }

        private bool FunctionalBlock_OnGetIsWorking()
        {
            return m_resourceSinkComponent.IsPoweredByType(MyResourceDistributorComponent.ElectricityId);
        }

        private void FunctionalBlock_OnBlockUpdateVisual(MyCubeBlock obj)
        {
            FunctionalBlock?.UpdateIsWorking();
            UpdateEmissivity();
        }

        private void FunctionalBlock_OnIsWorkingChanged(MyCubeBlock obj)
        {
            // Queued through MySandboxGame.Static.Invoke, so UpdateState runs later rather than
            // inside the IsWorking change notification.
            MySandboxGame.Static.Invoke(UpdateState, nameof(MySolarFoodGenerator) + "::" + nameof(FunctionalBlock_OnIsWorkingChanged));
        }

        private void ComponentStack_OnIsFunctionalChanged()
        {
            UpdateState();
        }

        /// <summary>
        /// Shared reaction to enable, functional, working and solar-output changes. Everywhere it
        /// refreshes power demand and emissives. On the server it also republishes MaxOutput when
        /// that changed and restarts periodic updates when production can run.
        /// </summary>
        private void UpdateState()
        {
            m_resourceSinkComponent.Update();
            UpdateEmissivity();

            if (!Sync.IsServer)
            {
                return;
            }

            var maxOutput = m_solarGameLogicComponent.MaxOutput;
            // Clients only learn of the new MaxOutput through the event sent when it differs.
            if (!m_maxOutputSync.Value.Equals(maxOutput))
            {
                m_maxOutputSync.Value = maxOutput;
                OnDetailedInfoChanged();
            }

            // Only sets the flag; UpdateAfterSimulation100 clears it when the block is idle.
            if (FunctionalBlock != null && FunctionalBlock.IsWorking && maxOutput != 0f)
                NeedsUpdate |= MyEntityUpdateEnum.EACH_100TH_FRAME;
        }

        private void FunctionalBlock_OnEnabledChanged(MyTerminalBlock block)
        {
            UpdateState();
        }

        private void OnDetailedInfoUpdate(StringBuilder info)
        {
            UpdateDetailedInfo(info);
        }

        private void UpdateDetailedInfo(StringBuilder detailedInfoBuilder)
        {
            // Rebuilds the whole text: max required power, efficiency, progress and time to next
            // batch, one per line.
            detailedInfoBuilder.Clear();
            detailedInfoBuilder.AppendStringBuilder(MyTexts.Get(MySpaceTexts.BlockPropertiesText_MaxRequiredInput));
            MyValueFormatter.AppendWorkInBestUnit(m_resourceSinkComponent.MaxRequiredInputByType(MyResourceDistributorComponent.ElectricityId), detailedInfoBuilder);
            detailedInfoBuilder.Append("\n");
            detailedInfoBuilder.AppendStringBuilder(MyTexts.Get(MySpaceTexts.BlockPropertyProperties_CurrentEfficiencyLevel));
            // The 0% format multiplies by 100, so a MaxOutput of 0.75 shows as 75%.
            detailedInfoBuilder.Append($"{m_maxOutputSync.Value:0%}");
            detailedInfoBuilder.Append("\n");
            detailedInfoBuilder.AppendStringBuilder(MyTexts.Get(MySpaceTexts.BlockPropertyProperties_CurrentProgress));
            // Without a production period, progress has no meaning and is shown as N/A.
            if (ItemProductionFrames > 0)
            {
                detailedInfoBuilder.Append($"{m_progress.Value:0%}");
            }
            else
            {
                detailedInfoBuilder.Append("N/A");
            }
            detailedInfoBuilder.Append("\n");
            detailedInfoBuilder.AppendStringBuilder(MyTexts.Get(MySpaceTexts.BlockPropertyProperties_NextOutputIn));

            if (float.IsNaN(TimeRemainingUntilNextBatch))
            {
                detailedInfoBuilder.Append("N/A");
            }
            else
            {
                // The value is in seconds, as computed in UpdateAfterSimulation100.
                MyValueFormatter.AppendTimeInBestUnit(TimeRemainingUntilNextBatch, detailedInfoBuilder);
            }
            detailedInfoBuilder.Append("\n");
        }

        /// <summary>
        /// Runs on both sides. Clients refresh emissives, while the server advances production and
        /// publishes any changed display values.
        /// </summary>
        public override void UpdateAfterSimulation100()
        {
            // Skips entities whose first render object ID is still uint.MaxValue.
            if (!Sync.IsDedicated && (Entity.Render.RenderObjectIDs[0] != uint.MaxValue))
            {
                UpdateEmissivity();
                if (!Sync.IsServer)
                {
                    // Clients that are not the server stop periodic updates after this refresh,
                    // because production runs only on the server.
                    NeedsUpdate &= ~MyEntityUpdateEnum.EACH_100TH_FRAME;
                }
            }

            if (!Sync.IsServer || FunctionalBlock == null)
                return;

            base.UpdateAfterSimulation100();

            var changed = false;
            var solarMaxOutput = m_solarGameLogicComponent.MaxOutput;

            // Idle path: the rate goes to 0, the next batch becomes NaN, and updates stop until
            // UpdateState restarts them.
            if (!FunctionalBlock.IsWorking || solarMaxOutput == 0f)
            {
                if (m_itemsPerMinute.Value != 0)
                {
                    m_itemsPerMinute.Value = 0f;
                    changed = true;
                }

                if (!float.IsNaN(m_timeRemainingUntilNextBatch.Value))
                {
                    m_timeRemainingUntilNextBatch.Value = float.NaN;
                    OnDetailedInfoChanged();
                    changed = true;
                }

                NeedsUpdate &= ~MyEntityUpdateEnum.EACH_100TH_FRAME;

                if (changed)
                {
                    OnDetailedInfoChanged();
                }

                return;
            }

            // Solar output scales the work done. For example, MaxOutput 0.5 removes 50 frames per
            // update, so a 150-frame period lasts 300 frames.
            m_itemProductionRemainingFrames -= 100f * solarMaxOutput;
            var itemProductionFrames = ItemProductionFrames;

            // Loops so one update can yield several batches when the period is short. The check on
            // itemProductionFrames keeps a zero period from looping forever. Example: period 60,
            // counter 10, MaxOutput 1 gives −90, then −30, then 30 after two batches.
            while (m_itemProductionRemainingFrames <= 0 && itemProductionFrames > 0)
            {
                m_itemProducerComponent.Produce(m_componentDefinition.ItemDefinitionId, (MyFixedPoint)m_componentDefinition.Quantity);
                m_itemProductionRemainingFrames += itemProductionFrames;
            }

            float itemsPerMinute = 0f;
            if (itemProductionFrames > 0)
            {
                // 3600 frames per minute divided by the period gives batches per minute at full
                // output. For example, 150 frames, MaxOutput 0.5 and Quantity 2 give 24 × 0.5 × 2
                // = 24 items per minute.
                itemsPerMinute = 60f * 60f / itemProductionFrames * solarMaxOutput * m_componentDefinition.Quantity;
            }

            // Remaining frames divided by 60 × output gives seconds; 90 frames at 0.5 output gives
            // 3 s.
            float timeRemainingUntilNextBatch = solarMaxOutput == 0 ? float.NaN : m_itemProductionRemainingFrames / (60 * solarMaxOutput);
            float progress = m_progress.Value;

            // Share of the period already done, clamped to the range 0 to 1; a period of 150 with
            // 90 remaining gives 0.4.
            float newProgress = MathHelper.Clamp(
                (ItemProductionFrames - m_itemProductionRemainingFrames) / ItemProductionFrames, 0f, 1f);

            // Each synced value is written only when it changes, so the event below goes out only
            // on real changes.
            if (!m_itemsPerMinute.Value.Equals(itemsPerMinute))
            {
                m_itemsPerMinute.Value = itemsPerMinute;
                changed = true;
            }
            if (!m_timeRemainingUntilNextBatch.Value.Equals(timeRemainingUntilNextBatch))
            {
                m_timeRemainingUntilNextBatch.Value = timeRemainingUntilNextBatch;
                changed = true;
            }
            if (!progress.Equals(newProgress))
            {
                m_progress.Value = newProgress;
                changed = true;
            }

            if (changed)
            {
                OnDetailedInfoChanged();
            }
        }

        /// <summary>
        /// Colours the four parts from the block definition's emissive preset, falling back to red,
        /// black or green when a preset state is missing. Functional but not working uses Disabled
        /// on all parts. Not functional, or working with no output, uses Damaged at zero intensity.
        /// </summary>
        private void UpdateEmissivity()
        {
            if (Sync.IsDedicated || FunctionalBlock == null || !FunctionalBlock.InScene)
            {
                return;
            }

            Color emissivePartColor = Color.Red;
            if (FunctionalBlock.IsWorking == false)
            {
                if (FunctionalBlock.IsFunctional)
                {
                    if (MyEmissiveColorPresets.LoadPresetState(FunctionalBlock.BlockDefinition.EmissiveColorPreset, MyCubeBlock.m_emissiveNames.Disabled, out MyEmissiveColorStateResult state))
                        emissivePartColor = state.EmissiveColor;
                    for (int colorPartIndex = 0; colorPartIndex < 4; colorPartIndex++)
                    {
                        Entity.SetEmissiveParts(m_emissiveTextureNames[colorPartIndex], emissivePartColor, 1);
                    }
                }
                else
                {
                    emissivePartColor = Color.Black;
                    if (MyEmissiveColorPresets.LoadPresetState(FunctionalBlock.BlockDefinition.EmissiveColorPreset, MyCubeBlock.m_emissiveNames.Damaged, out MyEmissiveColorStateResult state))
                        emissivePartColor = state.EmissiveColor;
                    Entity.SetEmissiveParts(m_emissiveTextureNames[0], emissivePartColor, 0f);
                    for (int colorPartIndex = 1; colorPartIndex < 4; colorPartIndex++)
                    {
                        Entity.SetEmissiveParts(m_emissiveTextureNames[colorPartIndex], emissivePartColor, 0);
                    }
                }
            }
            else if (m_solarGameLogicComponent.MaxOutput > 0)
            {

                for (int colorPartIndex = 0; colorPartIndex < 4; colorPartIndex++)
                {
                    // Lights floor(MaxOutput × 4) parts in the Working colour; 0.6 lights 2,
                    // leaves 2 in the Damaged colour, and full output lights all four.
                    if (colorPartIndex < (int)(m_solarGameLogicComponent.MaxOutput * 4))
                    {
                        emissivePartColor = Color.Green;
                        if (MyEmissiveColorPresets.LoadPresetState(FunctionalBlock.BlockDefinition.EmissiveColorPreset, MyCubeBlock.m_emissiveNames.Working, out MyEmissiveColorStateResult state))
                            emissivePartColor = state.EmissiveColor;
                    }
                    else
                    {
                        emissivePartColor = Color.Black;
                        if (MyEmissiveColorPresets.LoadPresetState(FunctionalBlock.BlockDefinition.EmissiveColorPreset, MyCubeBlock.m_emissiveNames.Damaged, out MyEmissiveColorStateResult state))
                            emissivePartColor = state.EmissiveColor;
                    }
                    Entity.SetEmissiveParts(m_emissiveTextureNames[colorPartIndex], emissivePartColor, 1);
                }
            }
            else
            {
                emissivePartColor = Color.Black;
                if (MyEmissiveColorPresets.LoadPresetState(FunctionalBlock.BlockDefinition.EmissiveColorPreset, MyCubeBlock.m_emissiveNames.Damaged, out MyEmissiveColorStateResult state))
                    emissivePartColor = state.EmissiveColor;
                Entity.SetEmissiveParts(m_emissiveTextureNames[0], emissivePartColor, 0f);
                for (int colorPartIndex = 1; colorPartIndex < 4; colorPartIndex++)
                {
                    Entity.SetEmissiveParts(m_emissiveTextureNames[colorPartIndex], emissivePartColor, 0);
                }
            }
        }

        public override void OnBeforeRemovedFromContainer()
        {
            base.OnBeforeRemovedFromContainer();
            // Runs scene teardown when the component leaves while its block is still in the scene.
            if (FunctionalBlock != null && FunctionalBlock.InScene)
                OnRemovedFromScene();
        }

        public override void OnRemovedFromScene()
        {
            base.OnRemovedFromScene();
            // Null checks cover an OnAddedToContainer that returned before finding these
            // components.
            if (m_resourceSinkComponent != null)
                m_resourceSinkComponent.IsPoweredChanged -= ResourceSinkComponent_OnIsPoweredChanged;
            if (m_solarGameLogicComponent != null)
                m_solarGameLogicComponent.OnProductionChanged -= OnSolarMaxOutputChanged;
            if (FunctionalBlock == null)
                return;

            FunctionalBlock.EnabledChanged -= FunctionalBlock_OnEnabledChanged;
            FunctionalBlock.SlimBlock.ComponentStack.IsFunctionalChanged -= ComponentStack_OnIsFunctionalChanged;
            FunctionalBlock.IsWorkingChanged -= FunctionalBlock_OnIsWorkingChanged;
            FunctionalBlock.OnBlockUpdateVisual -= FunctionalBlock_OnBlockUpdateVisual;
            FunctionalBlock.GetIsWorking -= FunctionalBlock_OnGetIsWorking;
            FunctionalBlock.OnDetailedInfoUpdate -= OnDetailedInfoUpdate;
        }

        private void ResourceSinkComponent_OnIsPoweredChanged()
        {
            // Refreshes the sink and asks the block to recompute IsWorking after power arrives or
            // is lost.
            m_resourceSinkComponent.Update();
            FunctionalBlock?.UpdateIsWorking();
        }

        /// <summary>
        /// Demands the full PowerConsumption whenever the block exists, is enabled and is
        /// functional; solar output does not lower it.
        /// </summary>
        private float ComputeRequiredInput()
        {
            if (FunctionalBlock == null)
                return 0f;
            if (!FunctionalBlock.Enabled)
                return 0f;
            if (!FunctionalBlock.IsFunctional)
                return 0f;

            return m_componentDefinition.PowerConsumption;
        }

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var obj = base.Serialize(copy) as MyObjectBuilder_SolarFoodGenerator;
            // Stored clamped at 0, matching the clamp applied on load.
            obj.ItemProductionRemainingFrames = MathHelper.Max(m_itemProductionRemainingFrames, 0f);
            obj.ItemsPerMinute = m_itemsPerMinute.Value;
            obj.TimeRemainingUntilNextBatch = m_timeRemainingUntilNextBatch.Value;
            obj.Progress = m_progress.Value;
            return obj;
        }

        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            // Only kept here; OnAddedToContainer applies it. A builder of another type leaves it
            // null, and then nothing is restored.
            m_deserializeBuilder = builder as MyObjectBuilder_SolarFoodGenerator;
        }

        public override bool IsSerialized()
        {
            // Always saved, so production progress survives a reload.
            return true;
        }
    }
}
