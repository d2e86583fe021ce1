/*
 * Ties ship connectors to the event controller as a "ready to lock" boolean event. The value is
 * true while a connector's Status equals Connectable. Init builds a
 * MyEventControllerGenericBooleanEvent with delegates that compute this value, describe it as
 * ready or not ready, and subscribe to the connector's AttachFinished and DetachFinished events.
 * Either event runs OnEventFinished, which reads Status again and passes the result to the generic
 * event with the owning controller block. On the server, detailed-info changes are sent to clients
 * with MyMultiplayer.RaiseEvent, and every receiver that is not a dedicated server rebuilds the
 * block's terminal text.
 */
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.ObjectBuilders.Definitions;
using VRage.Game.ObjectBuilders.SessionComponents;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
    /// <summary>
    /// Event proxy: Ready to lock.
    /// </summary>
    [MyComponentType(typeof(MyEventConnectorReadyToLock))]
    [MyEntityDependencyType(typeof(IMyEventControllerBlock))]
    [MyComponentBuilder(typeof(MyObjectBuilder_EventConnectorReadyToLock), true)]
    public class MyEventConnectorReadyToLock : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent
    {
        /// <summary>
        /// Holds the observed connectors and their last ready state. It is created in Init, so
        /// every other member depends on Init having run first.
        /// </summary>
        private MyEventControllerGenericBooleanEvent<IMyShipConnector> m_eventGeneric;

        /// <summary>
        /// Only read in Init, to take UniqueSelectionId from it.
        /// </summary>
        private MyEventConnectorReadyToLockDefinition m_componentDefinition;

        public override string ComponentTypeDebugString => "MyEventConnectorReadyToLock";

        public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventConnectorReadyToLock;

        public bool IsThresholdUsed => false;

        public bool IsBlocksListUsed => true;

        public bool IsConditionSelectionUsed => false;

        public string YesNoToolbarYesDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_Ready_Yes);
        public string YesNoToolbarNoDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_Ready_No);

        public long UniqueSelectionId { get; private set; }

        public bool IsSelected
        {
            get;
            set;
        }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            // Any other definition type makes this null, and UniqueSelectionId then stays at 0.
            m_componentDefinition = definition as MyEventConnectorReadyToLockDefinition;
            if (m_componentDefinition != null)
            {
                UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
            }

            // The generic event knows nothing about connectors: these delegates tell it how to get
            // a connector from a block, compute and describe the ready value, and manage the
            // per-block event hooks.
            m_eventGeneric = new MyEventControllerGenericBooleanEvent<IMyShipConnector>
            {
                GetTriggerStateKey = GetTriggerStateKey,
                GetTriggerStateValue = GetTriggerStateValue,
                GetTriggerStateValueString = GetTriggerStateValueString,
                SubscribeBlockEvent = SubscribeBlockEvent,
                UnsubscribeBlockEvent = UnsubscribeBlockEvent,
                EventName = EventDisplayName,
            };

            // The handler is attached only on the server, so clients never start the RPCs and only
            // apply what the server sends.
            if (Sync.IsServer)
            {
                m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
            }
        }

        /// <summary>
        /// A triggered change is broadcast to all clients. Any other change goes through the
        /// limited BroadcastTerminalInfo variant. Nothing is sent when the owner is not a terminal
        /// block.
        /// </summary>
        private void OnDetailedInfoChanged(int slot, long entityId, bool? value, bool triggered)
        {
            if (Entity is IMyTerminalBlock)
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

        /// <summary>
        /// The limited path, used when the generic event reports the change as not triggered.
        /// </summary>
        [Reliable]
        [ServerInvoked]
        [BroadcastTerminalInfo]
        private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, [Nullable] bool? value)
        {
            UpdateDetailedInfo(slot, entityId, value);
        }

        /// <summary>
        /// The path to all clients, used when the generic event reports triggered.
        /// </summary>
        [Broadcast]
        [Reliable]
        [ServerInvoked]
        private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, [Nullable] bool? value)
        {
            UpdateDetailedInfo(slot, entityId, value);
        }

        private void UpdateDetailedInfo(int slot, long entityId, [Nullable] bool? value)
        {
            // A dedicated server shows no terminal UI, so it does no rebuilding.
            if (Sync.IsDedicated)
                return;

            if (Entity is IMyTerminalBlock terminalEntity
                && Entity is IMyEventControllerBlock block)
            {
                // The detailed info is cleared first so the generic event's output replaces the
                // old text rather than adding to it. It is then marked dirty so the change is
                // noticed.
                terminalEntity.ClearDetailedInfo();
                m_eventGeneric.UpdateDetailedInfo(
                    terminalEntity.GetDetailedInfo(), block.Threshold, slot, entityId, value);
                terminalEntity.SetDetailedInfoDirty();
            }
        }

        /// <summary>
        /// Returns null for any block that is not a connector.
        /// </summary>
        private IMyShipConnector GetTriggerStateKey(IMyTerminalBlock block)
        {
            return block as IMyShipConnector;
        }

        private bool? GetTriggerStateValue(IMyShipConnector connector)
        {
            // True only for the Connectable status and false for any other status, so this never
            // returns null. OnEventFinished must use the same comparison so raised values match
            // the values read here.
            return connector.Status == Sandbox.ModAPI.Ingame.MyShipConnectorStatus.Connectable;
        }

        private string GetTriggerStateValueString(bool? stateValue)
        {
            // True gives the ready text and false gives the not-ready text. A null state gives an
            // empty string.
            if (stateValue.HasValue)
            {
                return MyTexts.GetString(stateValue.Value
                    ? MySpaceTexts.DisplayName_EventConnectorLockReady_Ready
                    : MySpaceTexts.DisplayName_EventConnectorLockReady_NotReady);
            }

            return string.Empty;
        }

        private void SubscribeBlockEvent(IMyTerminalBlock block)
        {
            if (block is IMyShipConnector connector)
            {
                // Both completions go to one handler that reads Status again, so one handler
                // covers attaching and detaching.
                connector.AttachFinished += OnEventFinished;
                connector.DetachFinished += OnEventFinished;
            }
        }

        private void UnsubscribeBlockEvent(IMyTerminalBlock block)
        {
            // Mirrors SubscribeBlockEvent: both handlers must be removed so no stale subscription
            // remains on a block taken off the list.
            if (block is IMyShipConnector connector)
            {
                connector.AttachFinished -= OnEventFinished;
                connector.DetachFinished -= OnEventFinished;
            }
        }

        /// <summary>
        /// Runs after an attach or detach finishes and sends the current Connectable test as the
        /// new value. If the owner is not an event controller block, nothing is raised.
        /// </summary>
        void OnEventFinished(IMyShipConnector connector)
        {
            if (Entity is IMyEventControllerBlock block)
            {
                m_eventGeneric.RaiseEvent(connector, block, connector.Status == Sandbox.ModAPI.Ingame.MyShipConnectorStatus.Connectable);
            }
        }

        /// <summary>
        /// Returns true if the block is valid to be in observed blocks list.
        /// </summary>
        public bool IsBlockValidForList(IMyTerminalBlock block)
        {
            // The same connector type test used when picking keys and subscribing.
            return (block as IMyShipConnector) != null;
        }

        /// <summary>
        /// Adds list of observed blocks. Each block must be checked via IsBlockValidForList().
        /// </summary>
        public void AddBlocks(List<IMyTerminalBlock> blocks)
        {
            // Gives the generic event the owning entity together with the blocks to observe.
            m_eventGeneric.AddBlocks(Entity, blocks);
        }

        /// <summary>
        /// Removes list of observed blocks.
        /// </summary>
        public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
        {
            m_eventGeneric.RemoveBlocks(blocks);
        }

        /// <summary>
        /// Notify event controller that its values have changed and UI needs update.
        /// </summary>
        public void NotifyValuesChanged()
        {
            if (Entity is IMyEventControllerBlock block)
            {
                // Only an owner that is an event controller block gets the notification. Any other
                // owner does nothing.
                m_eventGeneric.NotifyValuesChanged(block);
            }
        }

        /// <summary>
        /// Empty: no extra terminal controls for this event.
        /// </summary>
        public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
        {

        }
    }

    [MyDefinitionType(typeof(MyObjectBuilder_EventConnectorReadyToLockDefinition))]
    public class MyEventConnectorReadyToLockDefinition : MyComponentDefinitionBase
    {
        /// <summary>
        /// Read from the object builder in Init, then copied by the component's Init.
        /// </summary>
        public long UniqueSelectionId;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            // A direct cast, so a builder of the wrong type throws here.
            MyObjectBuilder_EventConnectorReadyToLockDefinition ob = (MyObjectBuilder_EventConnectorReadyToLockDefinition)builder;
            UniqueSelectionId = ob.UniqueSelectionId;
        }
    }
}
