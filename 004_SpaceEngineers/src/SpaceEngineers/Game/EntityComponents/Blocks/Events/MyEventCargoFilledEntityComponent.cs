/*
 * Fires an event controller's actions when the fill level of watched inventories crosses the
 * controller's threshold. AddBlocks records each inventory's starting state and, on the server,
 * subscribes to volume changes. OnVolumeChanged turns raw volumes into fill factors, detects a
 * crossing and hands it to TriggerAction, which combines all recorded states in AND or OR mode
 * before firing slot 0 or 1. NotifyValuesChanged re-evaluates every inventory after the threshold
 * or mode changes. Results travel from the server to clients through the two broadcast methods,
 * which rebuild the block's detailed info from the shared state dictionary and the last fired
 * slot.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.ModAPI;
using VRage.Network;
using VRage.Utils;
using Sync = Sandbox.Game.Multiplayer.Sync;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
    [MyComponentType(typeof(MyEventCargoFilledEntityComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_EventCargoFilledEntityComponent), true)]
    [MyEntityDependencyType(typeof(IMyEventControllerBlock))]
    public class MyEventCargoFilledEntityComponent : MyEventProxyEntityComponent, IMyEventComponentWithGui
    {
        /// <summary>
        /// Action slot indices passed to the controller's TriggerAction: 0 for the condition-met
        /// transition and 1 for the opposite one; the detailed info shows them as 1 and 2.
        /// </summary>
        private static readonly int ABOVE_ACTION_SLOT = 0;
        private static readonly int BELLOW_ACTION_SLOT = 1;

        /// <summary>
        /// Entity ids of watched blocks; stops AddBlocks from subscribing the same block twice, and
        /// TriggerAction compares its count with the state dictionary.
        /// </summary>
        private HashSet<long> m_observedBlocks = new HashSet<long>();
        /// <summary>
        /// Last known state per inventory, written on add and on each transition, and removed with
        /// its block; a block with several inventories contributes several entries.
        /// </summary>
        private Dictionary<IMyInventory, MyBlockTriggerState> m_inventoriesTriggerStates = new Dictionary<IMyInventory, MyBlockTriggerState>();
        /// <summary>
        /// Slot of the most recent action that actually fired, shown in the detailed info.
        /// </summary>
        private int m_lastSlot;

        /// <summary>
        /// Above means the controller's condition holds: fill at or over the threshold normally,
        /// but fill at or under it when IsLowerOrEqualCondition is set; Bellow is the opposite.
        /// </summary>
        enum MyBlockTriggerState
        {
            Bellow,
            Above
        }

        public MyEventCargoFilledEntityComponent()
        {
        }

        public MyStringId EventDisplayName => MySpaceTexts.DisplayName_CargoFilledEntityComponent;
        public bool IsThresholdUsed => true;
        public bool IsBlocksListUsed => true;
        public bool IsConditionSelectionUsed => true;
        public long UniqueSelectionId { get; private set; }
        public string YesNoToolbarYesDescription { get; }
        public string YesNoToolbarNoDescription { get; }
        public bool IsSelected { get; set; }

        public override string ComponentTypeDebugString => "MyEventCargoFilledEntityComponent";

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            // With any other definition type, UniqueSelectionId stays 0.
            if (definition is MyEventCargoFilledEntityComponentDefinition typedDefinition)
            {
                UniqueSelectionId = typedDefinition.UniqueSelectionId;
            }
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
        }

        public bool IsBlockValidForList(IMyTerminalBlock block)
        {
            return block.HasInventory;
        }

        public void AddBlocks(List<IMyTerminalBlock> blocks)
        {
            foreach (var block in blocks)
            {
                // Already observed blocks are skipped, so adding a block twice neither duplicates
                // handlers nor resets its states.
                if (!m_observedBlocks.Contains(block.EntityId))
                {
                    if (block.HasInventory)
                    {
                        m_observedBlocks.Add(block.EntityId);

                        for (int inventoryIndex = 0; inventoryIndex < block.InventoryCount; ++inventoryIndex)
                        {
                            IMyInventory inventory = block.GetInventory(inventoryIndex);

                            // Only the server listens to volume changes, so crossings are detected
                            // and actions fired there alone; clients learn the results through the
                            // broadcasts.
                            if (Sync.IsServer)
                            {
                                inventory.OnVolumeChanged += OnVolumeChanged;
                            }

                            if (Entity is IMyEventControllerBlock eventProducerBlock)
                            {
                                // The starting state is recorded without firing anything; with
                                // threshold 0.5, a fill of exactly 0.5 starts Above in both modes
                                // because both comparisons include equality.
                                MyBlockTriggerState initialTriggerState = inventory.VolumeFillFactor >= eventProducerBlock.Threshold ? MyBlockTriggerState.Above : MyBlockTriggerState.Bellow;
                                
                                if (eventProducerBlock.IsLowerOrEqualCondition)
                                {
                                    initialTriggerState = inventory.VolumeFillFactor <= eventProducerBlock.Threshold ? MyBlockTriggerState.Above : MyBlockTriggerState.Bellow;
                                }
                                m_inventoriesTriggerStates[inventory] = initialTriggerState;
                            }
                        }
                        // A closing block unregisters itself through OnBlockOnClosing.
                        block.OnClosing += OnBlockOnClosing;
                    }
                }
            }
        }

        /// <summary>
        /// Receives raw volumes and divides them by MaxVolume to compare fill factors with the
        /// threshold. Example in the default mode with threshold 0.5 and MaxVolume 100: going from
        /// 40 to 60 gives 0.4 to 0.6, which matches the second test and tries slot 0 (Above); going
        /// from 60 to 40 matches the first test and tries slot 1. A change that stays on one side,
        /// such as 0.2 to 0.3, tries nothing but still broadcasts the new value.
        /// </summary>
        private void OnVolumeChanged(IMyInventory inventory, float previousValue, float newValue)
        {
            float previousFillFactor = previousValue / (float)inventory.MaxVolume;
            float newFillFactor = newValue / (float)inventory.MaxVolume;

            int lastSlotValue = m_lastSlot;
            bool actionTriggered = false;

            if (Entity is IMyEventControllerBlock eventProducerBlock)
            {
                if (eventProducerBlock.IsLowerOrEqualCondition)
                {
                    // In lower-or-equal mode, the condition-met transition is dropping to or under
                    // the threshold, which uses slot 0; rising past the threshold uses slot 1.
                    if (previousFillFactor >= eventProducerBlock.Threshold && newFillFactor <= eventProducerBlock.Threshold)
                    {
                        m_lastSlot = ABOVE_ACTION_SLOT;
                        actionTriggered = TriggerAction(eventProducerBlock, inventory, MyBlockTriggerState.Above, m_lastSlot);
                    }
                    else if (previousFillFactor <= eventProducerBlock.Threshold && newFillFactor > eventProducerBlock.Threshold)
                    {
                        m_lastSlot = BELLOW_ACTION_SLOT;
                        actionTriggered = TriggerAction(eventProducerBlock, inventory, MyBlockTriggerState.Bellow, m_lastSlot);
                    }
                }
                else
                {
                    if (previousFillFactor >= eventProducerBlock.Threshold && newFillFactor < eventProducerBlock.Threshold)
                    {
                        m_lastSlot = BELLOW_ACTION_SLOT;
                        actionTriggered = TriggerAction(eventProducerBlock, inventory, MyBlockTriggerState.Bellow, m_lastSlot);
                    }
                    else if (previousFillFactor <= eventProducerBlock.Threshold && newFillFactor >= eventProducerBlock.Threshold)
                    {
                        m_lastSlot = ABOVE_ACTION_SLOT;
                        actionTriggered = TriggerAction(eventProducerBlock, inventory, MyBlockTriggerState.Above, m_lastSlot);
                    }
                }
            }

            // m_lastSlot is set before the attempt so it can be passed along; if TriggerAction
            // declines, the previous slot is restored so the info keeps naming the last action
            // that really ran.
            if (!actionTriggered)
            {
                m_lastSlot = lastSlotValue;
            }

            // Every volume change is broadcast, fired or not, so the displayed fill values keep
            // up.
            BroadcastDetailedInfoChanged(inventory.Owner.EntityId, newFillFactor, m_lastSlot, actionTriggered);
        }

        /// <summary>
        /// Triggered updates go out with the Broadcast attribute and other updates with
        /// BroadcastTerminalInfo; both receivers end in the same UpdateDetailedInfo.
        /// </summary>
        private void BroadcastDetailedInfoChanged(long ownerEntityId, float newValue, int slot, bool triggered)
        {
            if (Entity is IMyTerminalBlock)
            {
                if (triggered)
                {
                    MyMultiplayer.RaiseEvent(this, (x) => x.UpdateDetailedInfoAllBroadcast, slot, ownerEntityId, newValue);
                }
                else
                {
                    MyMultiplayer.RaiseEvent(this, (x) => x.UpdateDetailedInfoLimitedBroadcast, slot, ownerEntityId, newValue);
                }
            }
        }

        [Reliable, ServerInvoked, BroadcastTerminalInfo]
        private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, float value)
        {
            UpdateDetailedInfo(slot, entityId, value);
        }

        [Reliable, ServerInvoked, Broadcast]
        private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, float value)
        {
            UpdateDetailedInfo(slot, entityId, value);
        }

        private void UpdateDetailedInfo(int slot, long entityId, float value)
        {
            // Dedicated servers skip the rebuild; other instances clear and refill the block's
            // detailed info, then mark it dirty.
            if (!Sync.IsDedicated)
            {
                if (Entity is IMyTerminalBlock block && Entity is IMyEventControllerBlock eventProducerBlock)
                {
                    block.ClearDetailedInfo();
                    UpdateDetailedInfo(block.GetDetailedInfo(), eventProducerBlock.Threshold, slot, entityId, value, eventProducerBlock.IsLowerOrEqualCondition);
                    block.SetDetailedInfoDirty();
                }
            }
        }

        /// <summary>
        /// Appends the event name, the condition direction, the threshold as a percentage, one line
        /// per tracked inventory and the last fired slot shown one-based, so slot 0 appears as 1.
        /// </summary>
        void UpdateDetailedInfo(StringBuilder info, float conditionValue, int slot, long entityId, float value, bool isLowerOrEqualCondition)
        {
            string eventString = MyTexts.GetString(EventDisplayName);
            MyTexts.AppendFormat(info, MySpaceTexts.EventInfo, eventString);
            info.AppendLine();

            if (isLowerOrEqualCondition)
            {
                MyTexts.AppendFormat(info, MySpaceTexts.EventBellowEqualInfo);
            }
            else
            {
                MyTexts.AppendFormat(info, MySpaceTexts.EventAboveEqualInfo);
            }
            info.AppendLine();

            string pertentSign = MyTexts.GetString(MyCommonTexts.PercentSign);
            string conditionValueString = FormatValue(conditionValue);
            MyTexts.AppendFormat(info, MySpaceTexts.EventThresholdInfo, conditionValueString, pertentSign);
            info.AppendLine();

            // Only inventories whose owner is a terminal block get a line, and an owner with
            // several inventories gets one line for each.
            foreach (var inventory in m_inventoriesTriggerStates.Keys)
            {
                float currentValue = value;
                if (inventory.Owner != null)
                {
                    // The message carries a single value, so it is used only when it came from
                    // this inventory's owner and this is the sole tracked inventory; otherwise the
                    // local VolumeFillFactor is read.
                    if (entityId != inventory.Owner.EntityId || m_inventoriesTriggerStates.Count > 1)
                    {
                        currentValue = inventory.VolumeFillFactor;
                    }

                    var inputValueString = FormatValue(currentValue);
                    if (inventory.Owner is IMyTerminalBlock block)
                    {
                        MyTexts.AppendFormat(info, MySpaceTexts.EventBlockInputInfo, block.CustomName, inputValueString, pertentSign);
                        info.AppendLine();
                    }
                }
            }

            MyTexts.AppendFormat(info, MySpaceTexts.EventOutputInfo, slot + 1);
        }

        /// <summary>
        /// Converts a fill factor to a percentage with one decimal, so 0.456 becomes 45.6.
        /// </summary>
        string FormatValue(float value)
        {
            return MyValueFormatter.GetFormatedFloat(value * 100.0f, 1);
        }

        /// <summary>
        /// Records the new state for the inventory and fires the action when the combined recorded
        /// states allow it; returns whether it fired.
        /// </summary>
        private bool TriggerAction(IMyEventControllerBlock block, IMyInventory inventory, MyBlockTriggerState triggerState, int actionIndex)
        {
            // When the controller is not working, nothing is recorded, so the inventory keeps its
            // old state and a later NotifyValuesChanged still sees it as changed.
            if (!block.IsWorking)
            {
                return false;
            }

            bool showAction = false;
            m_inventoriesTriggerStates[inventory] = triggerState;
            // No action is considered while fewer inventory states are recorded than blocks are
            // observed.
            if (m_inventoriesTriggerStates.Count >= m_observedBlocks.Count)
            {
                if (block.IsAndModeEnabled)
                {
                    // In AND mode, checks whether every recorded state equals the new one.
                    bool allInventoriesInSameState = true;
                    foreach (var trigger in m_inventoriesTriggerStates.Values)
                    {
                        if (trigger != triggerState)
                        {
                            allInventoriesInSameState = false;
                            break;
                        }
                    }

                    if (allInventoriesInSameState && triggerState == MyBlockTriggerState.Above ||
                        triggerState == MyBlockTriggerState.Bellow)
                    {
                        showAction = true;
                    }
                }
                else
                {
                    // In OR mode, reaching the condition fires at once, while leaving it fires
                    // only once no inventory is still Above. Example: with cargos A and B both
                    // Above, B dropping fires nothing because A is still Above; A dropping
                    // afterwards fires slot 1.
                    if (triggerState == MyBlockTriggerState.Above)
                    {
                        showAction = true;
                    }
                    else
                    {
                        bool anyInventoryOverThreshold = false;
                        foreach (var trigger in m_inventoriesTriggerStates.Values)
                        {
                            if (trigger == MyBlockTriggerState.Above)
                            {
                                anyInventoryOverThreshold = true;
                                break;
                            }
                        }

                        if (!anyInventoryOverThreshold)
                        {
                            showAction = true;
                        }
                    }
                }
            }

            if (showAction)
            {
                block.TriggerAction(actionIndex);
            }

            return showAction;
        }

        /// <summary>
        /// AddBlocks attaches this handler only to terminal blocks, which are the blocks removed
        /// here.
        /// </summary>
        private void OnBlockOnClosing(VRage.ModAPI.IMyEntity entity)
        {
            if (entity is IMyTerminalBlock block)
            {
                RemoveBlock(block);
            }
        }

        public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
        {
            foreach (var block in blocks)
            {
                RemoveBlock(block);
            }
        }

        /// <summary>
        /// Undoes AddBlocks for one block: it forgets the id, detaches the volume handler, deletes
        /// the state of every inventory and drops the closing handler.
        /// </summary>
        void RemoveBlock(IMyTerminalBlock block)
        {
            m_observedBlocks.Remove(block.EntityId);

            for (int inventoryIndex = 0; inventoryIndex < block.InventoryCount; ++inventoryIndex)
            {
                IMyInventory inventory = block.GetInventory(inventoryIndex);
                inventory.OnVolumeChanged -= OnVolumeChanged;
                m_inventoriesTriggerStates.Remove(inventory);
            }
            block.OnClosing -= OnBlockOnClosing;
        }

        /// <summary>
        /// Used after the threshold or condition settings change. It recomputes each inventory's
        /// state from its current fill factor and fires actions only for the states that flip.
        /// </summary>
        public void NotifyValuesChanged()
        {
            if (Entity is IMyEventControllerBlock eventProducerBlock)
            {
                var conditionValue = eventProducerBlock.Threshold;
                // Flips are gathered here first, so the state dictionary, which TriggerAction
                // writes to, is not changed while it is being enumerated.
                var newInventoriesTriggerState = new Dictionary<IMyInventory, MyBlockTriggerState>();
                foreach (var pair in m_inventoriesTriggerStates)
                {
                    var fillFactor = pair.Key.VolumeFillFactor;
                    var currentState = pair.Value;
                    if (eventProducerBlock.IsLowerOrEqualCondition)
                    {
                        // Example in lower-or-equal mode with a new threshold of 0.3: an inventory
                        // recorded Above at fill 0.4 flips to Bellow.
                        if (currentState == MyBlockTriggerState.Above && fillFactor > conditionValue)
                        {
                            newInventoriesTriggerState.Add(pair.Key, MyBlockTriggerState.Bellow);
                            }
                        else if (currentState == MyBlockTriggerState.Bellow && conditionValue >= fillFactor)
                        {
                            newInventoriesTriggerState.Add(pair.Key, MyBlockTriggerState.Above);
                        }
                    }
                    else
                    {
                        if (currentState == MyBlockTriggerState.Above && conditionValue > fillFactor)
                        {
                            newInventoriesTriggerState.Add(pair.Key, MyBlockTriggerState.Bellow);
                        }
                        else if (currentState == MyBlockTriggerState.Bellow && fillFactor >= conditionValue)
                        {
                            newInventoriesTriggerState.Add(pair.Key, MyBlockTriggerState.Above);
                        }
                    }
                }

                bool actionAboveIsExecuted = false;
                bool actionBellowIsExecuted = false;
                foreach (var state in newInventoriesTriggerState)
                {
                    int actionSlot = state.Value == MyBlockTriggerState.Bellow ? BELLOW_ACTION_SLOT : ABOVE_ACTION_SLOT;
                    
                    // Each slot fires at most once per call; further inventories that flip the
                    // same way only have their state recorded.
                    if ((actionSlot == ABOVE_ACTION_SLOT && actionAboveIsExecuted) || (actionSlot == BELLOW_ACTION_SLOT && actionBellowIsExecuted))
                    {
                        m_inventoriesTriggerStates[state.Key] = state.Value;
                        continue;
                    }

                    if (TriggerAction(eventProducerBlock, state.Key, state.Value, actionSlot))
                    {
                        if (actionSlot == ABOVE_ACTION_SLOT)
                        {
                            actionAboveIsExecuted = true;
                        }
                        if (actionSlot == BELLOW_ACTION_SLOT)
                        {
                            actionBellowIsExecuted = true;
                        }
                        m_lastSlot = actionSlot;
                    }
                }
                // Broadcasts to all when any state flipped, even if no action fired; it sends
                // owner id 0 and value 0, and UpdateDetailedInfo reads the local fill factor for
                // every inventory whose owner id differs from the one passed.
                BroadcastDetailedInfoChanged(0, 0, m_lastSlot, newInventoriesTriggerState.Count > 0);
            }
        }

        public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
        {
        }
    }
}
