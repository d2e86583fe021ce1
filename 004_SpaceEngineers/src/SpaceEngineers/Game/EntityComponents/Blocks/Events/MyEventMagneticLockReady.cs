/*
 * Turns a landing gear's "ready to lock" mode into a yes/no event for an event controller block.
 * Init builds a MyEventControllerGenericBooleanEvent over IMyLandingGear whose value is whether
 * LockMode equals ReadyToLock, along with delegates that format that value and hook or unhook each
 * gear's LockModeChanged event. MergeBlock_LockModeChanged computes the same comparison when a
 * watched gear changes mode and hands it to the generic event. On the server, detail-text changes
 * go out through two network methods, chosen by whether the event fired, and each non-dedicated
 * peer rewrites the controller's detailed info.
 */
using System;
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using SpaceEngineers.Game.ModAPI;
using Sandbox.Engine.Multiplayer;
using VRage.Network;
using VRage.Serialization;
using VRage.Utils;
using LandingGearMode = SpaceEngineers.Game.ModAPI.Ingame.LandingGearMode;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
    /// <summary>
    /// The dependency attribute ties this component to IMyEventControllerBlock entities; the
    /// methods below still test that cast before using it.
    /// </summary>
    [MyComponentType(typeof(MyEventMagneticLockReady))]
    [MyEntityDependencyType(typeof(IMyEventControllerBlock))]
    [MyComponentBuilder(typeof(MyObjectBuilder_EventMagneticLockReady), true)]
    public class MyEventMagneticLockReady : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent
    {
        /// <summary>
        /// Remains null if Init receives another definition type; UniqueSelectionId then stays 0.
        /// </summary>
        private MyEventMagneticLockReadyDefinition m_componentDefinition;
        /// <summary>
        /// Created in Init; the list and notify methods below dereference it, so Init must run
        /// first.
        /// </summary>
        private MyEventControllerGenericBooleanEvent<IMyLandingGear> m_eventGeneric;

        public override string ComponentTypeDebugString
        {
            get { return "MyEventMagneticLockReady"; }
        }

        public MyStringId EventDisplayName
        {
            get { return MySpaceTexts.DisplayName_EventMagneticLockReady; }
        }

        /// <summary>
        /// No threshold is used because the value is a plain ready/not-ready flag.
        /// </summary>
        public bool IsThresholdUsed
        {
            get { return false; }
        }

        public bool IsBlocksListUsed
        {
            get { return true; }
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

        public string YesNoToolbarYesDescription
        {
            get { return MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_Ready_Yes); }
        }

        public string YesNoToolbarNoDescription
        {
            get { return MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_Ready_No); }
        }

        public bool IsSelected { get; set; }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            m_componentDefinition = definition as MyEventMagneticLockReadyDefinition;
            if (m_componentDefinition != null)
            {
                UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
            }

            // The delegates make the generic event work on landing gears, with the gear itself as
            // key and the ReadyToLock comparison as value.
            m_eventGeneric = new MyEventControllerGenericBooleanEvent<IMyLandingGear>()
            {
                GetTriggerStateKey = GetTriggerStateKey,
                GetTriggerStateValue = GetTriggerStateValue,
                GetTriggerStateValueString = GetTriggerStateValueString,
                SubscribeBlockEvent = SubscribeBlockEvent,
                UnsubscribeBlockEvent = UnsubscribeBlockEvent,
                EventName = this.EventDisplayName
            };

            // Subscribed on the server only; clients get detail-text updates solely through the
            // network calls this handler raises.
            if (Sync.IsServer)
            {
                m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
            }
        }

        /// <summary>
        /// A change that fired the event goes through the [Broadcast] method, and any other goes
        /// through the [BroadcastTerminalInfo] method; both call UpdateDetailedInfo. Nothing is
        /// sent unless the entity is a terminal block.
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
        /// Skipped on a dedicated server; otherwise the entity must be both a terminal block and an
        /// event controller block.
        /// </summary>
        private void UpdateDetailedInfo(int slot, long entityId, [Nullable] bool? value)
        {
            if (!Sync.IsDedicated)
            {
                IMyTerminalBlock terminalBlock;
                if ((terminalBlock = this.Entity as IMyTerminalBlock) != null)
                {
                    IMyEventControllerBlock eventControllerBlock;
                    if ((eventControllerBlock = this.Entity as IMyEventControllerBlock) == null)
                    {
                        return;
                    }
                    // The buffer is emptied before the generic event writes into it so old lines
                    // do not remain, and it is marked dirty afterwards so the new text is picked
                    // up.
                    terminalBlock.ClearDetailedInfo();
                    m_eventGeneric.UpdateDetailedInfo(terminalBlock.GetDetailedInfo(), eventControllerBlock.Threshold, slot, entityId, value);
                    terminalBlock.SetDetailedInfoDirty();
                }
            }
        }

        /// <summary>
        /// Non-gear blocks are skipped, matching UnsubscribeBlockEvent so every added handler can
        /// be removed.
        /// </summary>
        private void SubscribeBlockEvent(IMyTerminalBlock block)
        {
            IMyLandingGear gear;
            if ((gear = block as IMyLandingGear) != null)
            {
                gear.LockModeChanged += MergeBlock_LockModeChanged;
            }
        }

        /// <summary>
        /// The second argument is not used; the value comes from the gear's current mode. For
        /// example, Unlocked to ReadyToLock raises true, while ReadyToLock to Locked raises false,
        /// since Locked is not ReadyToLock.
        /// </summary>
        private void MergeBlock_LockModeChanged(IMyLandingGear gear, LandingGearMode arg2)
        {
            IMyEventControllerBlock eventControllerBlock;
            if ((eventControllerBlock = this.Entity as IMyEventControllerBlock) != null)
            {
                m_eventGeneric.RaiseEvent(gear, eventControllerBlock, gear.LockMode == LandingGearMode.ReadyToLock);
            }
        }

        private void UnsubscribeBlockEvent(IMyTerminalBlock block)
        {
            IMyLandingGear gear;
            if ((gear = block as IMyLandingGear) != null)
            {
                gear.LockModeChanged -= MergeBlock_LockModeChanged;
            }
        }

        /// <summary>
        /// A null state yields an empty string rather than a ready or not-ready label.
        /// </summary>
        private string GetTriggerStateValueString(bool? stateValue)
        {
            if (stateValue.HasValue)
                return MyTexts.GetString(stateValue.Value ? MySpaceTexts.DisplayName_EventMagneticLockReady_Ready : MySpaceTexts.DisplayName_EventMagneticLockReady_NotReady);
            else
                return string.Empty;
        }

        /// <summary>
        /// A plain comparison, so the nullable result is never null; every mode other than
        /// ReadyToLock gives false.
        /// </summary>
        private bool? GetTriggerStateValue(IMyLandingGear gear)
        {
            return gear.LockMode == LandingGearMode.ReadyToLock;
        }

        private IMyLandingGear GetTriggerStateKey(IMyTerminalBlock block)
        {
            return block as IMyLandingGear;
        }

        /// <summary>
        /// Only landing gears may be listed, the same test used by the key and subscribe methods.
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
        /// Silently does nothing if the entity is not an event controller block.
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
        /// The body is empty, so no extra terminal controls are added for this event.
        /// </summary>
        public void CreateTerminalInterfaceControls<T>()
        where T : IMyTerminalBlock
        {
        }
    }

    /// <summary>
    /// Supplies UniqueSelectionId, which MyEventMagneticLockReady.Init copies from the definition.
    /// </summary>
    [MyDefinitionType(typeof(MyObjectBuilder_EventMagneticLockReadyDefinition))]
    public class MyEventMagneticLockReadyDefinition : MyComponentDefinitionBase
    {
        public long UniqueSelectionId;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            // A direct cast, so a builder of any other type throws InvalidCastException instead of
            // producing a null.
            var customBuilder = (MyObjectBuilder_EventMagneticLockReadyDefinition)builder;
            UniqueSelectionId = customBuilder.UniqueSelectionId;
        }
    }
}
