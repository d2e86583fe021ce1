/*
 * Tracks the on/off state of chosen functional blocks for an event controller and feeds each
 * change into a generic boolean event helper. Init builds the helper from delegates: each block is
 * keyed by itself cast to IMyFunctionalBlock, its value is its Enabled flag, and subscribing hooks
 * EnabledChanged to Block_EnabledChanged. Only on the server, the helper's detailed-info
 * notifications go out as network events. Triggered ones are broadcast to every client and the
 * rest use the terminal-info broadcast, and non-dedicated receivers then rebuild the controller's
 * detailed info. Threshold and condition selection are reported as unused, and Init must run
 * before any other member.
 */
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Network;
using VRage.Serialization;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>On off state event component logic.</summary>
    [MyComponentBuilder(typeof(MyObjectBuilder_EventBlockOnOff), true)]
    [MyEntityDependencyType(typeof(IMyEventControllerBlock))]
    [MyComponentType(typeof(MyEventBlockOnOff))]
    public class MyEventBlockOnOff : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent
    {
        /// <summary>
        /// Helper keyed by functional block with nullable boolean values; it is null until Init
        /// runs.
        /// </summary>
        private MyEventControllerGenericBooleanEvent<IMyFunctionalBlock> m_eventGeneric;
        /// <summary>
        /// Kept from Init; it is null when the definition has another type, and UniqueSelectionId
        /// then stays 0.
        /// </summary>
        private MyEventBlockOnOffDefinition m_componentDefinition;

        public MyStringId EventDisplayName => MySpaceTexts.DisplayName_MyEventBlockOnOff;
        public override string ComponentTypeDebugString => "MyEventBlockOnOff";
        /// <summary>
        /// On/off has no threshold or condition to choose, so only the block list is offered.
        /// </summary>
        public bool IsThresholdUsed => false;
        public bool IsBlocksListUsed => true;
        public bool IsConditionSelectionUsed => false;
        /// <summary>
        /// The localized tooltip text is looked up again on each read.
        /// </summary>
        public string YesNoToolbarYesDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_OnOFf_Yes);
        public string YesNoToolbarNoDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_OnOFf_No);
        public long UniqueSelectionId { get; private set; }
        public bool IsSelected { get; set; }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            m_componentDefinition = definition as MyEventBlockOnOffDefinition;
            if (m_componentDefinition != null)
            {
                UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
            }
            m_eventGeneric = new MyEventControllerGenericBooleanEvent<IMyFunctionalBlock>
            {
                GetTriggerStateKey = GetTriggerStateKey,
                GetTriggerStateValue = GetTriggerStateValue,
                GetTriggerStateValueString = GetTriggerStateValueString,
                SubscribeBlockEvent = SubscribeBlockEvent,
                UnsubscribeBlockEvent = UnsubscribeBlockEvent,
                EventName = EventDisplayName
            };
            // Only the server listens for detailed-info changes, so clients receive updates only
            // through the events below.
            if (Sync.IsServer)
            {
                m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
            }
        }

        /// <summary>
        /// Server-side bridge from the helper to the network. A null value is passed on unchanged,
        /// and the receiving methods mark the parameter [Nullable] so it can be serialized.
        /// </summary>
        private void OnDetailedInfoChanged(int slot, long entityId, bool? value, bool triggered)
        {
            if (!(Entity is IMyTerminalBlock))
                return;
            if (triggered)
            {
                // A triggered change is broadcast to every client.
                MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
                return;
            }
            // A change that did not trigger goes out through the terminal-info broadcast.
            MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
        }

        [Event(null, 86)]
        [Reliable]
        [ServerInvoked]
        [BroadcastTerminalInfo]
        private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, [Nullable] bool? value)
        {
            UpdateDetailedInfo(slot, entityId, value);
        }

        [Event(null, 92)]
        [Reliable]
        [ServerInvoked]
        [Broadcast]
        private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, [Nullable] bool? value)
        {
            UpdateDetailedInfo(slot, entityId, value);
        }

        /// <summary>
        /// Skipped on a dedicated server, which shows no terminal text. The controller's Threshold
        /// is still passed here, even though this event reports no threshold use.
        /// </summary>
        private void UpdateDetailedInfo(int slot, long entityId, [Nullable] bool? value)
        {
            if (Sync.IsDedicated)
                return;
            IMyTerminalBlock terminalBlock = Entity as IMyTerminalBlock;
            IMyEventControllerBlock controllerBlock = Entity as IMyEventControllerBlock;
            if (terminalBlock != null && controllerBlock != null)
            {
                // The text is cleared, the helper writes the slot's entry, and the text is marked
                // dirty so the terminal redraws it.
                terminalBlock.ClearDetailedInfo();
                m_eventGeneric.UpdateDetailedInfo(terminalBlock.GetDetailedInfo(), controllerBlock.Threshold, slot, entityId, value);
                terminalBlock.SetDetailedInfoDirty();
            }
        }

        /// <summary>
        /// Returns null for a block that is not functional; IsBlockValidForList turns such blocks
        /// away.
        /// </summary>
        private IMyFunctionalBlock GetTriggerStateKey(IMyTerminalBlock block)
        {
            return block as IMyFunctionalBlock;
        }

        private bool? GetTriggerStateValue(IMyFunctionalBlock block)
        {
            return block.Enabled;
        }

        /// <summary>
        /// For example, true gives the localized ON text, false gives OFF, and null gives an empty
        /// string.
        /// </summary>
        private string GetTriggerStateValueString(bool? stateValue)
        {
            if (stateValue.HasValue)
            {
                return MyTexts.GetString(stateValue.Value ? MySpaceTexts.ON : MySpaceTexts.OFF);
            }
            return string.Empty;
        }

        /// <summary>
        /// Non-functional blocks are skipped without error, which matches IsBlockValidForList.
        /// </summary>
        private void SubscribeBlockEvent(IMyTerminalBlock block)
        {
            IMyFunctionalBlock functionalBlock = block as IMyFunctionalBlock;
            if (functionalBlock != null)
            {
                functionalBlock.EnabledChanged += Block_EnabledChanged;
            }
        }

        /// <summary>
        /// One handler serves every subscribed block. The sender identifies the block, and its
        /// current Enabled state becomes the new value.
        /// </summary>
        private void Block_EnabledChanged(IMyTerminalBlock termBlock)
        {
            IMyEventControllerBlock controllerBlock = Entity as IMyEventControllerBlock;
            IMyFunctionalBlock functionalBlock = termBlock as IMyFunctionalBlock;
            if (controllerBlock != null && functionalBlock != null)
            {
                m_eventGeneric.RaiseEvent(functionalBlock, controllerBlock, functionalBlock.Enabled);
            }
        }

        /// <summary>
        /// Detaches the same handler that SubscribeBlockEvent attached, so a removed block stops
        /// raising events.
        /// </summary>
        private void UnsubscribeBlockEvent(IMyTerminalBlock block)
        {
            IMyFunctionalBlock functionalBlock = block as IMyFunctionalBlock;
            if (functionalBlock != null)
            {
                functionalBlock.EnabledChanged -= Block_EnabledChanged;
            }
        }

        public bool IsBlockValidForList(IMyTerminalBlock block)
        {
            return block is IMyFunctionalBlock;
        }

        /// <summary>
        /// Unlike the integrity event, this passes the owning entity and not a threshold or
        /// condition.
        /// </summary>
        public void AddBlocks(List<IMyTerminalBlock> blocks)
        {
            m_eventGeneric.AddBlocks(Entity, blocks);
        }

        public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
        {
            m_eventGeneric.RemoveBlocks(blocks);
        }

        /// <summary>
        /// Re-evaluates watched blocks; only the controller is passed, since no threshold applies.
        /// </summary>
        public void NotifyValuesChanged()
        {
            IMyEventControllerBlock controllerBlock = Entity as IMyEventControllerBlock;
            if (controllerBlock != null)
            {
                m_eventGeneric.NotifyValuesChanged(controllerBlock);
            }
        }

        /// <summary>
        /// Adds no terminal controls of its own.
        /// </summary>
        public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock { }
    }
}
