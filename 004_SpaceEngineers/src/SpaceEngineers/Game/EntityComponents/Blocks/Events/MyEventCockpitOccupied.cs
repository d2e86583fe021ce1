/*
 * Fires event controller actions when watched cockpits become occupied or empty, passing the
 * tracking to a MyEventControllerGenericBooleanEvent. Init configures that helper with callbacks
 * that map a block to its cockpit, read IsOccupied, format it and attach or detach the occupancy
 * handler. Occupancy changes reach the helper through OnIsOccupiedChanged, and the add, remove and
 * notify entry points forward to it. On the server, the helper's DetailedInfoChanged is relayed to
 * clients, which rebuild the block's detailed info through the helper. Init must run first, since
 * every forwarding method uses the helper it creates.
 */
using System;
using System.Collections.Generic;
using System.Text;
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
using VRage.ModAPI;
using VRage.Network;
using VRage.Serialization;
using VRage.Utils;
using Sync = Sandbox.Game.Multiplayer.Sync;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
    [MyComponentType(typeof(MyEventCockpitOccupied))]
    [MyComponentBuilder(typeof(MyObjectBuilder_EventCockpitOccupied), true)]
    [MyEntityDependencyType(typeof(IMyEventControllerBlock))]
    public class MyEventCockpitOccupied : MyEventProxyEntityComponent, IMyEventComponentWithGui
    {
        MyEventControllerGenericBooleanEvent<IMyCockpit> m_eventGeneric;
        /// <summary>
        /// Null when Init receives a different definition type, in which case UniqueSelectionId
        /// stays 0.
        /// </summary>
        MyEventCockpitOccupiedDefinition m_componentDefinition;

        public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventCockpitOccupied;

        public override string ComponentTypeDebugString => "MyEventCockpitOccupied";
        
        public MyEventCockpitOccupied()
        {
        }

        public bool IsThresholdUsed => false;
        public bool IsBlocksListUsed => true;
        public bool IsConditionSelectionUsed => false;

        public string YesNoToolbarYesDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_occupied_Yes);
        public string YesNoToolbarNoDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_occupied_No);
        public long UniqueSelectionId { get; private set; }
        public bool IsSelected { get; set; }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            m_componentDefinition = definition as MyEventCockpitOccupiedDefinition;
            if (m_componentDefinition != null)
            {
                UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
            }

            m_eventGeneric = new MyEventControllerGenericBooleanEvent<IMyCockpit>()
            {
                GetTriggerStateKey = GetTriggerStateKey,
                GetTriggerStateValue = GetTriggerStateValue,
                GetTriggerStateValueString = GetTriggerStateValueString,
                SubscribeBlockEvent = SubscribeBlockEvent,
                UnsubscribeBlockEvent = UnsubscribeBlockEvent,
                EventName = EventDisplayName
            };

            // Only the server relays detailed-info changes, so only the server raises these
            // events.
            if (Sync.IsServer)
            {
                m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
            }
        }

        /// <summary>
        /// A triggered change goes out with Broadcast and any other with BroadcastTerminalInfo;
        /// both receivers run the same UpdateDetailedInfo.
        /// </summary>
        private void OnDetailedInfoChanged(int slot, long entityId, bool? value, bool triggered)
        {
            if (Entity is IMyTerminalBlock)
            {
                if (triggered)
                {
                    MyMultiplayer.RaiseEvent(this, (x) => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
                }
                else
                {
                    MyMultiplayer.RaiseEvent(this, (x) => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
                }
            }
        }

        [Reliable, ServerInvoked, BroadcastTerminalInfo]
        private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, [Nullable] bool? value)
        {
            UpdateDetailedInfo(slot, entityId, value);
        }

        [Reliable, ServerInvoked, Broadcast]
        private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, [Nullable] bool? value)
        {
            UpdateDetailedInfo(slot, entityId, value);
        }

        private void UpdateDetailedInfo(int slot, long entityId, [Nullable] bool? value)
        {
            // Dedicated servers skip the rebuild; elsewhere the text is cleared, refilled by the
            // helper with the threshold, slot, owner id and nullable state, and then marked dirty.
            if (!Sync.IsDedicated)
            {
                if (Entity is IMyTerminalBlock block && Entity is IMyEventControllerBlock eventProducerBlock)
                {
                    block.ClearDetailedInfo();
                    m_eventGeneric.UpdateDetailedInfo(block.GetDetailedInfo(), eventProducerBlock.Threshold, slot, entityId, value);
                    block.SetDetailedInfoDirty();
                }
            }
        }

        private IMyCockpit GetTriggerStateKey(IMyTerminalBlock block)
        {
            // Returns null for blocks that are not cockpits.
            return block as IMyCockpit;
        }

        private bool? GetTriggerStateValue(IMyCockpit cockpit)
        {
            return cockpit.IsOccupied;
        }

        private string GetTriggerStateValueString(bool? stateValue)
        {
            // A null state gives an empty string; true and false map to the occupied and
            // unoccupied texts.
            if (stateValue != null)
            {
                return MyTexts.GetString(stateValue.Value ? 
                    MySpaceTexts.EventState_CockpitOccupied :
                    MySpaceTexts.EventState_CockpitUnoccupied);
            }

            return string.Empty;
        }

        private void SubscribeBlockEvent(IMyTerminalBlock block)
        {
            // Blocks that are not cockpits are ignored here and in UnsubscribeBlockEvent alike.
            if (block is IMyCockpit cockpitBlock)
            {
                cockpitBlock.IsOccupiedChanged += OnIsOccupiedChanged;
            }
        }

        private void UnsubscribeBlockEvent(IMyTerminalBlock block)
        {
            if (block is IMyCockpit cockpitBlock)
            {
                cockpitBlock.IsOccupiedChanged -= OnIsOccupiedChanged;
            }
        }

        void OnIsOccupiedChanged(IMyCockpit cockpit)
        {
            // Changes are dropped when the entity is not an event controller; otherwise the
            // cockpit's current IsOccupied is read and passed on.
            if(Entity is IMyEventControllerBlock eventProducerBlock)
            {
                m_eventGeneric.RaiseEvent(cockpit, eventProducerBlock, cockpit.IsOccupied);
            }
        }

        public bool IsBlockValidForList(IMyTerminalBlock block)
        {
            // Only cockpits may be listed, which matches the casts in the callbacks.
            return block is IMyCockpit;
        }

        public void AddBlocks(List<IMyTerminalBlock> blocks)
        {
            m_eventGeneric.AddBlocks(Entity, blocks);
        }

        public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
        {
            m_eventGeneric.RemoveBlocks(blocks);
        }

        public void NotifyValuesChanged()
        {
            if (Entity is IMyEventControllerBlock eventProducerBlock)
            {
                m_eventGeneric.NotifyValuesChanged(eventProducerBlock);
            }
        }

        public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
        {
        }
    }
}
