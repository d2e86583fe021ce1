/*
 * Models a tank for one resource type on a functional block as a fill ratio between 0 and 1 of a
 * fixed capacity, wired into the block's sink component for input and its source component for
 * output. On the server, a per-frame update adds input minus output for each update step to the
 * ratio, and a 100-frame update applies leakage and switches the per-frame update on or off. Every
 * ratio change goes through ChangeFilledRatio, which pushes the stored amount into the source and
 * refreshes the sink's required input. Changes made with updateSync set, when they move the
 * rounded amount, go out as a broadcast event and are applied in OnFilledRatioCallback.
 * Stockpiling, a terminal switch also routed through a server event, turns off the source's
 * production so the tank can only fill. The saved ratio and stockpile flag are held from
 * Deserialize until OnAddedToContainer applies them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.Network;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MyResourceStorageComponent), typeof(IMyResourceStorageComponent), typeof(Sandbox.ModAPI.Ingame.IMyResourceStorageComponent))]
    [MyEntityDependencyType(typeof(IMyFunctionalBlock))]
    [MyComponentBuilder(typeof(MyObjectBuilder_ResourceStorageComponent), true)]
    public class MyResourceStorageComponent : MyUpdatingEntityComponent, IMyResourceStorageComponent, IMyTerminalControlsProviderComponent
    {
        /// <summary>
        /// Fraction of Capacity per second: it sets the source's defined output and caps the input
        /// that ComputeRequiredResource requests; with Capacity 1000 the cap is 50 per second.
        /// </summary>
        private const float MAX_FILL_PER_SECOND = 0.05f; // 5%

        private MyResourceStorageComponentDefinition m_componentDefinition;
        /// <summary>
        /// Set by Deserialize and read only in OnAddedToContainer, so Deserialize must run first
        /// for saved values to be restored.
        /// </summary>
        private MyObjectBuilder_ResourceStorageComponent m_deserializeBuilder;

        private MyResourceSinkComponent m_sinkComponent;
        private MyResourceSourceComponent m_sourceComponent;
        private bool m_isStockpiling;
        private MyDefinitionId ResourceId => m_componentDefinition.StoredResourceId;

        private double m_filledRatio;
        /// <summary>
        /// Last stored amount, rounded, that ChangeFilledRatio sent out as a sync event; a new
        /// event is raised only when the rounded amount differs from it.
        /// </summary>
        private double m_oldInLitres;
        /// <summary>
        /// Net transfer summed by each per-frame update since the last 100-frame check; zero there
        /// means nothing moved, so per-frame updates can stop.
        /// </summary>
        private double m_prevSumTotalTransfer;
           
        private MyFunctionalBlock FunctionalBlock => Entity as MyFunctionalBlock;
        private MyTerminalBlock TerminalBlock => Entity as MyTerminalBlock;
        private bool IsEnabled => FunctionalBlock != null && FunctionalBlock.Enabled;
        private bool IsCreativeModeEnabled => FunctionalBlock != null && FunctionalBlock.IsCreativeModeEnabled;
        private bool CanStore => FunctionalBlock != null && FunctionalBlock.IsWorking && IsEnabled && FunctionalBlock.IsFunctional;

        public double FilledRatio
        {
            get => m_filledRatio;
            // Equal values are ignored, so FilledRatioChanged fires only on a real change and
            // receives the old and new ratios.
            private set
            {
                var oldValue = m_filledRatio;
                if (oldValue == value)
                    return;
                m_filledRatio = value;
                FilledRatioChanged?.InvokeIfNotNull(this, oldValue, value);
            }
        }

        public Action<IMyResourceStorageComponent, double, double> FilledRatioChanged { get; set; } = null;

        public override string ComponentTypeDebugString => nameof(MyResourceStorageComponent);

        #region MyResourceStorageComponent

        private float Capacity => m_componentDefinition.Capacity;
        public float ResourceCapacity => Capacity;
        /// <summary>
        /// When stockpiling or storage turns production off for this resource, output counts as
        /// zero, so the per-frame transfer only fills.
        /// </summary>
        private float ResourceOutputPerSecond => !m_sourceComponent.ProductionEnabledByType(ResourceId) ? 0 : m_sourceComponent.CurrentOutputByType(ResourceId);
        private float ResourceInputPerSecond => m_sinkComponent.CurrentInputByType(ResourceId);
        /// <summary>
        /// Per-second rates are scaled to one update step, the amount the per-frame update moves
        /// each time.
        /// </summary>
        private float ResourceOutputPerUpdate => ResourceOutputPerSecond * MyEngineConstants.UPDATE_STEP_SIZE_IN_SECONDS;
        private float ResourceInputPerUpdate => ResourceInputPerSecond * MyEngineConstants.UPDATE_STEP_SIZE_IN_SECONDS;

        #endregion

        #region ITerminal
        public int TerminalControlCreationPriority => 0;
        #endregion

        /// <summary>
        /// Setting this always goes through SetStockpilingState, which also toggles production and
        /// refreshes the sink.
        /// </summary>
        private bool IsStockpiling
        {
            get => m_isStockpiling;
            set => SetStockpilingState(value);
        }

        #region Init

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            m_componentDefinition = definition as MyResourceStorageComponentDefinition;
        }

        /// <summary>
        /// Order matters: saved state is read before the sink and source are set up, and the fill
        /// ratio is applied only after both exist, since ChangeFilledRatio writes into both.
        /// </summary>
        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();

            if (m_deserializeBuilder != null)
                m_isStockpiling = m_deserializeBuilder.IsStockpiling;

            Container.TryGet(out m_sinkComponent);
            Container.TryGet(out m_sourceComponent);          

            // Only the server runs the transfer and leak updates; clients get ratio changes
            // through the broadcast event.
            if (Sync.IsServer)
                NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME | MyEntityUpdateEnum.EACH_100TH_FRAME;

            // The source's defined output is 5% of capacity per second, for example 500 for a
            // capacity of 10000.
            var sourceInfo = new List<MyResourceSourceInfo>
            {
                new MyResourceSourceInfo
                {
                    ResourceTypeId = ResourceId,
                    //We use the max fill default as the production that is allowed to prevent setting a temporary capacity that would then be overritten
                    DefinedOutput = MAX_FILL_PER_SECOND * Capacity
                }
            };

            m_sourceComponent.Init(m_componentDefinition.ResourceSourceGroup, sourceInfo);
            m_sourceComponent.OutputChanged += Source_OutputChanged;
            m_sourceComponent.Enabled = IsEnabled;

            var sinkInfo = new MyResourceSinkInfo
            {
                ResourceTypeId = ResourceId,
                MaxRequiredInput = Capacity,
                RequiredInputFunc = ComputeRequiredResource,
            };

            // A sink that already accepts other resources keeps its setup and gets this resource
            // added as one more type; an empty sink is initialised with this type alone.
            if (m_sinkComponent.AcceptedResources.Count == 0)
                m_sinkComponent.Init(m_componentDefinition.ResourceSinkGroup, sinkInfo, FunctionalBlock);
            else
                m_sinkComponent.AddType(ref sinkInfo);

            m_sinkComponent.CurrentInputChanged += Sink_CurrentInputChanged;
            // Applies the restored flag now that the source exists, so production matches
            // stockpiling and the block's state.
            SetStockpilingState(m_isStockpiling);

            float filledRatio = 0f;
            if (m_deserializeBuilder != null)
                filledRatio = m_deserializeBuilder.FilledRatio;
            // In creative mode a tank that is empty or has no saved ratio starts half full; the
            // result is clamped to 0..1 before use.
            if (IsCreativeModeEnabled && (filledRatio == 0f))
                filledRatio = (float)0.5;
            ChangeFilledRatio(MathHelper.Clamp(filledRatio, 0f, 1f));

            m_sinkComponent.Update();
            FunctionalBlock.SlimBlock.ComponentStack.IsFunctionalChanged += ComponentStack_IsFunctionalChanged;
            FunctionalBlock.IsWorkingChanged += FunctionalBlock_OnIsWorkingChanged;
            FunctionalBlock.EnabledChanged += FunctionalBlock_OnEnabledChanged;
        }

        /// <summary>
        /// Unsubscribes every handler attached in OnAddedToContainer so the removed component no
        /// longer reacts to the block, sink or source.
        /// </summary>
        public override void OnBeforeRemovedFromContainer()
        {
            base.OnBeforeRemovedFromContainer();
            m_sinkComponent.CurrentInputChanged -= Sink_CurrentInputChanged;
            m_sourceComponent.OutputChanged -= Source_OutputChanged;
            FunctionalBlock.SlimBlock.ComponentStack.IsFunctionalChanged -= ComponentStack_IsFunctionalChanged;
            FunctionalBlock.IsWorkingChanged -= FunctionalBlock_OnIsWorkingChanged;
            FunctionalBlock.EnabledChanged -= FunctionalBlock_OnEnabledChanged;
        }

        #endregion

        #region Update Logic

        /// <summary>
        /// Server-only per-frame step that moves input minus output into the ratio; it is skipped
        /// entirely under simplified simulation.
        /// </summary>
        public override void UpdateAfterSimulation()
        {
            if (!Sync.IsServer || MySession.Static.SimplifiedSimulation)//Optimization
                return;


            // Above the upper limit the per-frame update stops itself, and the sink update
            // recomputes the required input; input or output changes below the limit turn it back
            // on.
            if (FilledRatio > m_componentDefinition.UpperLimitRatio)
            {
                NeedsUpdate &= ~MyEntityUpdateEnum.EACH_FRAME;
                m_sinkComponent.Update();
                return;
            }

            // Example: 0.1 input and 0.3 output per step give -0.2, which Transfer drains from the
            // tank.
            var transferAmount = ResourceInputPerUpdate - ResourceOutputPerUpdate;
            ExecuteResourceTransfer(transferAmount);
        }

        /// <summary>
        /// Runs on every machine that has the 100-frame flag, but the flag is only set on the
        /// server in OnAddedToContainer.
        /// </summary>
        public override void UpdateAfterSimulation100()
        {

            // A block that cannot store loses LeakPercent straight off the ratio every 100 frames,
            // floored at zero; for example 0.5 with LeakPercent 0.1 becomes 0.4.
            if (!CanStore && FilledRatio > 0 && m_componentDefinition.LeakPercent != 0)
                ChangeFilledRatio(Math.Max(0, FilledRatio - m_componentDefinition.LeakPercent), Sync.IsServer);

            // Filling keeps per-frame updates on only below the lower limit, while any output
            // keeps them on to drain the tank.
            bool shouldFill = (FilledRatio < m_componentDefinition.LowerLimitRatio) && (ResourceInputPerUpdate > 0);
            bool shouldDrain = ResourceOutputPerUpdate > 0;

            if (shouldFill || shouldDrain)
            {
                NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
            }
            else if (m_prevSumTotalTransfer == 0)
            {
                // No transfer happened in the last window and none is needed, so per-frame updates
                // stop until a sink or source change turns them on again.
                NeedsUpdate &= ~MyEntityUpdateEnum.EACH_FRAME;
            }
            else 
            {       
                // Transfer happened in the last window, so per-frame updates stay on for one more
                // window before they can stop.
                m_prevSumTotalTransfer = 0;
            }
        }

        private void ExecuteResourceTransfer(double totalTransfer)
        {
            // The net amount is summed before the zero check, so UpdateAfterSimulation100 can tell
            // whether any transfer happened.
            m_prevSumTotalTransfer += totalTransfer;
            if (totalTransfer == 0)
                return;

            // After the ratio changes, the sink recomputes its required input and the source is
            // told to refresh production for this resource.
            Transfer(totalTransfer);
            m_sinkComponent.Update();
            m_sourceComponent.OnProductionEnabledChanged(ResourceId);
        }

        /// <summary>
        /// Positive amounts fill the tank and negative amounts drain it, both converted to a ratio
        /// by dividing by Capacity.
        /// </summary>
        internal void Transfer(double transferAmount)
        {
            if (transferAmount > 0)
                Fill(transferAmount);
            else if (transferAmount < 0)
                Drain(-transferAmount);
        }

        private void Fill(double amount)
        {
            if (amount == 0)
                return;
            // Example: Capacity 1000, ratio 0.5, amount 10 gives 0.51, capped at 1.
            ChangeFilledRatio(Math.Min(1, FilledRatio + amount / Capacity), Sync.IsServer);
        }

        private void Drain(double amount)
        {
            if (amount == 0)
                return;
            ChangeFilledRatio(Math.Max(0, FilledRatio - amount / Capacity), Sync.IsServer);
        }

        #endregion

        /// <summary>
        /// True when the given id is one of the source's resource types, not only the stored one.
        /// </summary>
        public bool IsResourceStorage(MyDefinitionId resourceDefinition)
        {
            foreach (var type in m_sourceComponent.ResourceTypes)
                if (type == resourceDefinition)
                    return true;
            return false;
        }

        /// <summary>
        /// Required-input callback for the sink: it returns 0 when the block cannot store, and
        /// otherwise the wanted input capped at MAX_FILL_PER_SECOND of capacity.
        /// </summary>
        private float ComputeRequiredResource()
        {
            if (!CanStore)//Checking for a disable tank
                return 0;
            // When per-frame updates are off, a tank above the lower limit requests nothing, which
            // keeps it from topping up between the limits.
            if ((NeedsUpdate & MyEntityUpdateEnum.EACH_FRAME) == 0)
            {
                //Do not request resource if full or above lower limit
                if (FilledRatio > m_componentDefinition.UpperLimitRatio || FilledRatio > m_componentDefinition.LowerLimitRatio)
                    return 0;
            }
            var productionMultiplier = m_sourceComponent.ProductionToCapacityMultiplierByType(ResourceId);

            // Example: Capacity 1000, ratio 0.9, multiplier 1 and output 0 give 0.1 * 60 * 1000 =
            // 6000, which the 5% cap cuts to 50 per second.
            double transferCap = (1 - FilledRatio) * 60 * productionMultiplier;
            var currentOutput = m_sourceComponent.CurrentOutputByType(ResourceId);
            var capacity = Capacity;
            // Current output is added so the requested input can cover what the source is drawing
            // at the same time.
            return Math.Min((float) transferCap * capacity + currentOutput, MAX_FILL_PER_SECOND * capacity);
        }

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var builder = base.Serialize(copy) as MyObjectBuilder_ResourceStorageComponent;
            if (builder == null)
                return null;

            // The ratio is stored as a float, so reloading may lose precision from the double kept
            // at runtime.
            builder.FilledRatio = (float)FilledRatio;
            builder.IsStockpiling = m_isStockpiling;
            return builder;
        }


        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            m_deserializeBuilder = builder as MyObjectBuilder_ResourceStorageComponent;
        }

        public override bool IsSerialized()
        {
            return true;
        }

        #region Events Handling

        /// <summary>
        /// Output and input changes for this resource turn per-frame updates back on while the tank
        /// is below the upper limit.
        /// </summary>
        private void Source_OutputChanged(MyDefinitionId changedResourceId, float oldOutput, MyResourceSourceComponent source)
        {
            if (changedResourceId != ResourceId)
                return;

            if (Sync.IsServer && FilledRatio < m_componentDefinition.UpperLimitRatio)
                NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
        }

        private void Sink_CurrentInputChanged(MyDefinitionId resourceTypeId, float oldInput, MyResourceSinkComponent sink)
        {
            if (resourceTypeId != ResourceId)
                return;

            if (Sync.IsServer && FilledRatio < m_componentDefinition.UpperLimitRatio)
                NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
        }

        /// <summary>
        /// When the block's component stack changes whether the block is functional, the source is
        /// enabled only if the block can store, and its remaining amount is refreshed.
        /// </summary>
        private void ComponentStack_IsFunctionalChanged()
        {
            m_sourceComponent.Enabled = CanStore;
            m_sinkComponent.Update();

            // Creative mode reports a full tank to the source, so output is not limited by the
            // real ratio.
            if (IsCreativeModeEnabled)
                m_sourceComponent.SetRemainingCapacityByType(ResourceId, Capacity);
            else
                m_sourceComponent.SetRemainingCapacityByType(ResourceId, (float)(FilledRatio * Capacity));

            // Tells the grid's resource distributor to re-evaluate, since this block's source and
            // sink may have changed.
            FunctionalBlock?.CubeGrid?.GridSystems?.ResourceDistributor?.ConveyorSystem_OnPoweredChanged();
            TerminalBlock?.RaisePropertiesChanged();
        }

        private void FunctionalBlock_OnIsWorkingChanged(MyCubeBlock block)
        {
            m_sourceComponent.Enabled = CanStore;
            // Reapplies stockpiling because production also depends on CanStore, which follows the
            // working state.
            SetStockpilingState(m_isStockpiling);
        }

        private void FunctionalBlock_OnEnabledChanged(MyTerminalBlock block)
        {
            m_sourceComponent.Enabled = CanStore;
            m_sinkComponent.Update();
        }

        private void SetStockpilingState(bool newState)
        {
            m_isStockpiling = newState;
            // Production stays on only when not stockpiling and the block can store; the sink
            // update then recomputes the required input.
            m_sourceComponent.SetProductionEnabledByType(ResourceId, !m_isStockpiling && CanStore);
            m_sinkComponent.Update();
            TerminalBlock?.RaisePropertiesChanged();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns true only when the ratio was applied locally; it returns false when unchanged or
        /// when the change went out as a sync event.
        /// </summary>
        private bool ChangeFilledRatio(double newFilledRatio, bool updateSync = false)
        {
            var oldInMegawatts = FilledRatio;

            // In creative mode an unchanged ratio still passes, so the source's remaining amount
            // is refreshed again.
            if (oldInMegawatts == newFilledRatio && !IsCreativeModeEnabled)
                return false;

            // Splits capacity into 10000 steps; for example Capacity 100000 gives a step of 10,
            // and ratio 0.5 rounds to 5000 steps.
            var resourceValue = (Capacity == 0 ? 1 : Capacity / 10000f);
            double newInLitres = Math.Round((newFilledRatio * Capacity) / resourceValue, 0);

            // When syncing and the rounded step changed, the value is only sent as an event and
            // applied in OnFilledRatioCallback; smaller changes fall through and are applied
            // locally.
            if (updateSync && m_oldInLitres != newInLitres)
            {
                m_oldInLitres = Math.Round((newFilledRatio * Capacity) / resourceValue, 0);
                ChangeFillRatioAmount(newFilledRatio);
                return false;
            }

            FilledRatio = newFilledRatio;

            // Creative mode reports full capacity to the source when the ratio rises; otherwise
            // the source gets the real stored amount, ratio times Capacity.
            if (IsCreativeModeEnabled && newFilledRatio > oldInMegawatts)
                m_sourceComponent.SetRemainingCapacityByType(ResourceId, Capacity);
            else
                m_sourceComponent.SetRemainingCapacityByType(ResourceId, (float)(FilledRatio * Capacity));

            m_sinkComponent.Update();
            return true;
        }

        void IMyResourceStorageComponent.ChangeFilledRatio(double newFilledRatio, bool updateSync) => ChangeFilledRatio(newFilledRatio, updateSync);


        /// <summary>
        /// Adds one Stockpile on/off switch whose getter and setter look up this component on the
        /// block each time, so one control serves every block of type T.
        /// </summary>
        public void CreateTerminalControls<T>() where T : MyTerminalBlock
        {
            var stockpile = new MyTerminalControlOnOffSwitch<T>("Stockpile", MySpaceTexts.BlockPropertyTitle_Stockpile, MySpaceTexts.BlockPropertyDescription_Stockpile);
            stockpile.Getter = x => GetResourceStorageComponent(x).IsStockpiling;
            stockpile.Setter = (x, v) => GetResourceStorageComponent(x).ChangeStockpileMode(v);

            stockpile.EnableToggleAction();
            stockpile.EnableOnOffActions();
            MyTerminalControlFactory.AddControl(stockpile);
        }

        /// <summary>
        /// Returns null when the block has no storage component.
        /// </summary>
        private static MyResourceStorageComponent GetResourceStorageComponent<T>(T block) where T : IMyTerminalBlock
        {
            if (!block.Components.TryGet(out MyResourceStorageComponent resourceStorage))
            {
                return null;
            }

            return resourceStorage;
        }

        /// <summary>
        /// The toggle is not applied here; it is sent to the server as an event, which is broadcast
        /// to all machines.
        /// </summary>
        private void ChangeStockpileMode(bool newStockpileMode)
        {
            MyMultiplayer.RaiseEvent(this, x => x.OnStockpileModeCallback, newStockpileMode);
        }

        /// <summary>
        /// The server checks access and ownership for the sender before the new flag is applied and
        /// broadcast.
        /// </summary>
        [Event, Reliable, Server(ValidationType.Access | ValidationType.Ownership), Broadcast]
        private void OnStockpileModeCallback(bool newStockpileMode)
        {
            IsStockpiling = newStockpileMode;
        }

        private void ChangeFillRatioAmount(double newFilledRatio)
        {
            MyMultiplayer.RaiseEvent(this, x => x.OnFilledRatioCallback, newFilledRatio);
        }

        [Event, Reliable, Server(ValidationType.Access | ValidationType.Ownership), Broadcast]
        private void OnFilledRatioCallback(double newFilledRatio)
        {
            // Non-finite ratios are dropped before any other check.
            if (double.IsNaN(newFilledRatio) || double.IsInfinity(newFilledRatio))
                return;

            // Only the server may set the fill level; requests sent by clients are refused.
            if (Sync.IsServer && !MyEventContext.Current.IsLocallyInvoked)
            {
                (MyMultiplayer.Static as MyMultiplayerServerBase)?.ValidationFailed(MyEventContext.Current.Sender.Value);
                return;
            }

            // Values are clamped to 0..1, and updateSync is false so the change is applied without
            // raising another event.
            ChangeFilledRatio(Math.Max(0, Math.Min(1, newFilledRatio)), false);
        }

        #endregion
    }
}
