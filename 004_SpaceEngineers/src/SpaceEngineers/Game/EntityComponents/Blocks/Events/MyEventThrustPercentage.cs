/*
 * Event-controller component that watches the thruster blocks the player selects and reports when
 * their current thrust percentage meets the controller's threshold condition. The comparison and
 * per-block state live in a MyEventControllerGenericEvent keyed by IMyThrust. This component
 * supplies that helper with callbacks that read the thrust value and hook each block's
 * ThrustChanged event. The controller's Threshold is always multiplied by 100 before it reaches
 * the helper, so a threshold of 0.25 is compared as 25. On the server, detail changes go out as
 * network events, and each non-dedicated peer rebuilds the controller's terminal detailed info
 * from them.
 */
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using SpaceEngineers.Game.Entities.Blocks.Events;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components;
using Sandbox.ModAPI.Interfaces;
using VRage;
using System.Collections.Generic;
using VRage.Network;
using VRage.Utils;
using System.Threading;
using Sandbox.Engine.Multiplayer;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
    [MyComponentType(typeof(MyEventThrustPercentage))]
    [MyEntityDependencyType(typeof(IMyEventControllerBlock))]
    [MyComponentBuilder(typeof(MyObjectBuilder_EventThrustPercentage))]
    public class MyEventThrustPercentage : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent
    {
        /// <summary>
        /// Stays null when Init receives a definition of another type.
        /// </summary>
        private MyEventThrustPercentageDefinition m_componentDefinition;
        /// <summary>
        /// Built in Init, so every other member assumes Init has already run.
        /// </summary>
        private MyEventControllerGenericEvent<IMyThrust> m_eventGeneric;

        public override string ComponentTypeDebugString => "MyEventThrustPercentage";

        public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventThrustPercentage;

        public bool IsThresholdUsed => true;

        public bool IsBlocksListUsed => true;

        public bool IsConditionSelectionUsed => true;

        public long UniqueSelectionId { get; private set; }

        public bool IsSelected { get; set; }

        public string YesNoToolbarYesDescription { get; }

        public string YesNoToolbarNoDescription { get; }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            m_componentDefinition = definition as MyEventThrustPercentageDefinition;

            // Without a matching definition, UniqueSelectionId keeps its default of 0.
            if (m_componentDefinition != null)
            {
                UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
            }

            // The helper calls back through these delegates: the key is the block cast to
            // IMyThrust, and the value is its CurrentThrustPercentage.
            m_eventGeneric = new MyEventControllerGenericEvent<IMyThrust>()
            {
                GetTriggerStateKey = GetTriggerStateKey,
                GetTriggerStateValue = GetTriggerStateValue,
                SubscribeBlockEvent = SubscribeBlockEvent,
                UnsubscribeBlockEvent = UnsubscribeBlockEvent,
                EventName = EventDisplayName,
                ValueSymbol = MyCommonTexts.PercentSign,
                FormatValue = FormatValue,
            };

            // Only the server subscribes, because it is the side that raises the replicated update
            // events below.
            if (Sync.IsServer)
            {
                m_eventGeneric.DetailedInfoChanged += EventGeneric_DetailedInfoChanged;
            }
        }

        private void EventGeneric_DetailedInfoChanged(int slot, long entityId, float value, bool triggered)
        {
            if (Entity is IMyTerminalBlock)
            {
                // A triggered change goes out through the Broadcast-attributed method, and any
                // other change through the BroadcastTerminalInfo one.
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
        /// Keeps one decimal place for the value shown in detailed info.
        /// </summary>
        private string FormatValue(float value)
        {
            return MyValueFormatter.GetFormatedFloat(value, 1);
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
            // A dedicated server skips the rebuild, while a hosting client still runs it.
            if (!Sync.IsDedicated)
            {
                if (Entity is IMyTerminalBlock block)
                {
                    if (Entity is IMyEventControllerBlock blockController)
                    {
                        // The order matters: clear the old text, let the helper write slot, value,
                        // threshold and condition into the builder, then mark it dirty so the
                        // terminal redraws.
                        block.ClearDetailedInfo();
                        m_eventGeneric.UpdateDetailedInfo(block.GetDetailedInfo(), blockController.Threshold * 100, slot, entityId, value, blockController.IsLowerOrEqualCondition);
                        block.SetDetailedInfoDirty();
                    }
                }
            }
        }

        private void SubscribeBlockEvent(IMyTerminalBlock block)
        {
            // Blocks that are not IMyThrust are silently ignored. The same cast in
            // UnsubscribeBlockEvent keeps the two calls symmetric.
            if (block is IMyThrust thrust)
            {
                thrust.ThrustChanged += ThrustBlock_ThrustChanged;
            }
        }

        private void UnsubscribeBlockEvent(IMyTerminalBlock block)
        {
            if (block is IMyThrust thrust)
            {
                thrust.ThrustChanged -= ThrustBlock_ThrustChanged;
            }
        }

        private void ThrustBlock_ThrustChanged(Sandbox.ModAPI.Ingame.IMyThrust obj, float oldValue, float newValue)
        {
            if (obj is IMyThrust thBlock && Entity is IMyEventControllerBlock block)
            {
                // ThrustChanged may fire on another thread. In that case RaiseEvent is queued with
                // Invoke onto the game's main thread, so the helper is only driven from there.
                if (Thread.CurrentThread != MyUtils.MainThread)
                {
                    MySandboxGame.Static.Invoke(() =>
                    {
                        m_eventGeneric.RaiseEvent(thBlock, block, oldValue, newValue, block.Threshold * 100);
                    }, "MyEventThrustPercentage_TriggerInvoke");
                }
                else
                {
                    // Already on the main thread, so the event is raised immediately with the
                    // current threshold.
                    m_eventGeneric.RaiseEvent(thBlock, block, oldValue, newValue, block.Threshold * 100);
                }
            }
        }

        private float GetTriggerStateValue(Sandbox.ModAPI.Ingame.IMyThrust obj)
        {
            if (obj is IMyThrust thBlock)
            {
                return thBlock.CurrentThrustPercentage;
            }
            // A non-thruster reads as 0 percent.
            return 0f;
        }

        private IMyThrust GetTriggerStateKey(IMyTerminalBlock block)
        {
            return block as IMyThrust;
        }

        public bool IsBlockValidForList(IMyTerminalBlock block)
        {
            // Accepts any block with the in-game thrust interface, which decides what the player
            // may pick for the list.
            return block is Sandbox.ModAPI.Ingame.IMyThrust;
        }

        public void AddBlocks(List<IMyTerminalBlock> blocks)
        {
            // If the owning entity is not an event controller, AddBlocks does nothing.
            if (Entity is IMyEventControllerBlock block)
            {
                m_eventGeneric.AddBlocks(blocks, block.Threshold * 100, block.IsLowerOrEqualCondition);
            }
        }

        public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
        {
            m_eventGeneric.RemoveBlocks(blocks);
        }

        public void NotifyValuesChanged()
        {
            if (Entity is IMyEventControllerBlock block)
            {
                // Makes the helper re-evaluate its blocks against the controller's present
                // threshold, for example after the threshold is edited.
                m_eventGeneric.NotifyValuesChanged(block, block.Threshold * 100);
            }
        }

        public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
        {
        }
    }
}
