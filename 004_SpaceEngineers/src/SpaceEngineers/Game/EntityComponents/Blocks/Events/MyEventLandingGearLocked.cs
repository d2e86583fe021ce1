/*
 * Turns landing gear lock state into a yes/no event for an event controller block. Init builds a
 * MyEventControllerGenericBooleanEvent keyed by IMyLandingGear and gives it delegates that read a
 * gear's IsLocked flag, turn it into text, and hook or unhook the gear's LockModeChanged event.
 * The block-list and notify methods pass their work straight to that object, and OnLockModeChanged
 * feeds each gear's new locked flag into it. On the server, detail-text changes reported by the
 * generic event go out through one of two network methods, and every receiving non-dedicated peer
 * rebuilds the controller block's detailed info from them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI;
using SpaceEngineers.Game.ModAPI;
using Sandbox.Engine.Multiplayer;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Network;
using VRage.Serialization;
using VRage.Utils;
using LandingGearMode = SpaceEngineers.Game.ModAPI.Ingame.LandingGearMode;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
    /// <summary>
    /// The dependency attribute ties this component to entities that are IMyEventControllerBlock;
    /// several methods below still check that cast and do nothing when it fails.
    /// </summary>
    [MyComponentType(typeof(MyEventLandingGearLocked))]
    [MyEntityDependencyType(typeof(IMyEventControllerBlock))]
    [MyComponentBuilder(typeof(MyObjectBuilder_EventLandingGearLocked), true)]
    public class MyEventLandingGearLocked : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent
    {
        /// <summary>
        /// Holds the tracked gears and does the shared event logic; it is null until Init runs, so
        /// AddBlocks, RemoveBlocks and NotifyValuesChanged must only be called after Init.
        /// </summary>
        private MyEventControllerGenericBooleanEvent<IMyLandingGear> m_eventGeneric;

        /// <summary>
        /// Stays null when Init receives a definition of another type, and then UniqueSelectionId
        /// keeps its default of 0.
        /// </summary>
        private MyEventLandingGearLockedDefinition m_componentDefinition;

        public override string ComponentTypeDebugString
        {
            get { return "MyEventLandingGearLocked"; }
        }

        public MyStringId EventDisplayName
        {
            get { return MySpaceTexts.DisplayName_EventLandingGearLocked; }
        }

        /// <summary>
        /// False because the event is a plain locked/unlocked flag with no numeric limit to compare
        /// against.
        /// </summary>
        public bool IsThresholdUsed
        {
            get { return false; }
        }

        public bool IsBlocksListUsed
        {
            get { return true; }
        }

        public string YesNoToolbarYesDescription
        {
            get { return MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_LandingGear_Yes); }
        }

        public string YesNoToolbarNoDescription
        {
            get { return MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_LandingGear_No); }
        }

        public bool IsConditionSelectionUsed
        {
            get { return false; }
        }

        public long UniqueSelectionId
        {
            get;
            private set;
        }

        public bool IsSelected { get; set; }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            m_componentDefinition = definition as MyEventLandingGearLockedDefinition;
            if (m_componentDefinition != null)
            {
                UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
            }

            // These delegates adapt the generic boolean event to landing gears: the key is the
            // gear itself and the value is its lock flag.
            m_eventGeneric = new MyEventControllerGenericBooleanEvent<IMyLandingGear>
            {
                GetTriggerStateKey = GetTriggerStateKey,
                GetTriggerStateValue = GetTriggerStateValue,
                GetTriggerStateValueString = GetTriggerStateValueString,
                SubscribeBlockEvent = SubscribeBlockEvent,
                UnsubscribeBlockEvent = UnsubscribeBlockEvent,
                EventName = this.EventDisplayName
            };

            // Only the server listens for detail-text changes, so only the server raises the
            // network calls below; clients learn of changes through those calls.
            if (Sync.IsServer)
            {
                m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
            }
        }

        /// <summary>
        /// The broadcast is chosen by whether the change fired the event: a triggered change goes
        /// through the [Broadcast] method, and any other goes through the [BroadcastTerminalInfo]
        /// method. Both end in UpdateDetailedInfo. Nothing is sent when the entity is not a
        /// terminal block.
        /// </summary>
        private void OnDetailedInfoChanged(int slot, long entityId, bool? value, bool triggered)
        {
            if (this.Entity is IMyTerminalBlock)
            {
                if (triggered)
                {
                    MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
                }
                else
                {
                    MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
                }
            }
        }

        [Reliable]
        [ServerInvoked]
        [BroadcastTerminalInfo]
        private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, [Nullable] bool? value)
        {
            UpdateDetailedInfo(slot, entityId, value);
        }

        [Reliable]
        [ServerInvoked]
        [Broadcast]
        private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, [Nullable] bool? value)
        {
            UpdateDetailedInfo(slot, entityId, value);
        }

        /// <summary>
        /// Does nothing on a dedicated server, or when the entity is not both a terminal block and
        /// an event controller block.
        /// </summary>
        private void UpdateDetailedInfo(int slot, long entityId, [Nullable] bool? value)
        {
            if (!Sync.IsDedicated)
            {
                IMyTerminalBlock terminalBlock;
                if ((terminalBlock = this.Entity as IMyTerminalBlock) != null)
                {
                    IMyEventControllerBlock eventControllerBlock;
                    if ((eventControllerBlock = this.Entity as IMyEventControllerBlock) != null)
                    {
                        // Clearing first means the generic event writes into an empty buffer, so
                        // no stale text is left behind; the text is then marked dirty so the
                        // change is picked up.
                        terminalBlock.ClearDetailedInfo();
                        m_eventGeneric.UpdateDetailedInfo(terminalBlock.GetDetailedInfo(), eventControllerBlock.Threshold, slot, entityId, value);
                        terminalBlock.SetDetailedInfoDirty();
                    }
                }
            }
        }

        private IMyLandingGear GetTriggerStateKey(IMyTerminalBlock block)
        {
            return block as IMyLandingGear;
        }

        /// <summary>
        /// Wraps the non-nullable IsLocked flag, so this value is never null here.
        /// </summary>
        private bool? GetTriggerStateValue(IMyLandingGear gear)
        {
            return gear.IsLocked;
        }

        /// <summary>
        /// A null state returns an empty string instead of a locked or unlocked label.
        /// </summary>
        private string GetTriggerStateValueString(bool? stateValue)
        {
            if(stateValue.HasValue)
                return MyTexts.GetString(stateValue.Value ? MySpaceTexts.EventState_LandingGearLocked : MySpaceTexts.EventState_LandingGearUnlocked);
            else
                return String.Empty;
        }

        /// <summary>
        /// Any block that is not a landing gear is skipped. This is the same test
        /// UnsubscribeBlockEvent uses, so every handler this method adds can be removed again.
        /// </summary>
        private void SubscribeBlockEvent(IMyTerminalBlock block)
        {
            IMyLandingGear gear;
            if ((gear = block as IMyLandingGear) != null)
            {
                gear.LockModeChanged += OnLockModeChanged;
            }
        }

        private void UnsubscribeBlockEvent(IMyTerminalBlock block)
        {
            IMyLandingGear gear;
            if ((gear = block as IMyLandingGear) != null)
            {
                gear.LockModeChanged -= OnLockModeChanged;
            }
        }


        /// <summary>
        /// The old mode is ignored and the gear's current IsLocked is passed on. For example,
        /// Unlocked to Locked raises true, while Locked to Unlocked raises false.
        /// </summary>
        private void OnLockModeChanged(IMyLandingGear gear, LandingGearMode oldMod)
        {
            IMyEventControllerBlock eventControllerBlock;
            if ((eventControllerBlock = this.Entity as IMyEventControllerBlock) != null)
            {
                m_eventGeneric.RaiseEvent(gear, eventControllerBlock, gear.IsLocked);
            }
        }
        /// <summary>
        /// Accepts only landing gears, matching the cast in GetTriggerStateKey and in the subscribe
        /// methods.
        /// </summary>
        public bool IsBlockValidForList(IMyTerminalBlock block)
        {
            return block is IMyLandingGear;
        }

        public void AddBlocks(List<IMyTerminalBlock> blocks)
        {
            m_eventGeneric.AddBlocks(this.Entity, blocks);
        }

        public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
        {
            m_eventGeneric.RemoveBlocks(blocks);
        }

        /// <summary>
        /// Does nothing when the entity is not an event controller block.
        /// </summary>
        public void NotifyValuesChanged()
        {
            IMyEventControllerBlock eventControllerBlock;
            if ((eventControllerBlock = this.Entity as IMyEventControllerBlock) != null)
            {
                m_eventGeneric.NotifyValuesChanged(eventControllerBlock);
            }
        }

        /// <summary>
        /// The body is empty, so this event adds no terminal controls of its own.
        /// </summary>
        public void CreateTerminalInterfaceControls<T>()
        where T : IMyTerminalBlock
        {
        }
    }

    /// <summary>
    /// Reads the selection id from the object builder for MyEventLandingGearLocked.Init to copy.
    /// </summary>
    [MyDefinitionType(typeof(MyObjectBuilder_EventLandingGearLockedDefinition))]
    public class MyEventLandingGearLockedDefinition : MyComponentDefinitionBase
    {
        public long UniqueSelectionId;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            // A direct cast, so a builder of any other type throws InvalidCastException here,
            // unlike the as-cast in the component's Init.
            var customBuilder = (MyObjectBuilder_EventLandingGearLockedDefinition)builder;
            UniqueSelectionId = customBuilder.UniqueSelectionId;
        }
    }
}
