/*
 * Watches the component stacks of the blocks chosen for an event controller and feeds their
 * integrity changes into a generic event helper. Init builds that helper from delegates: each
 * block is keyed by its slim block's component stack, its value is the stack's integrity ratio,
 * and subscribing attaches OnIntegrityChanged to the stack's IntegrityChanged event. Only on the
 * server, the helper's detailed-info notifications become network events. Triggered ones are
 * broadcast to everyone, the rest use the terminal-info broadcast, and each non-dedicated receiver
 * rewrites the controller's detailed info text. Init must run before any other member, since they
 * all use the helper it creates.
 */
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.Network;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>Block integrity event component logic.</summary>
    [MyComponentBuilder(typeof(MyObjectBuilder_EventBlockIntegrity), true)]
    [MyEntityDependencyType(typeof(IMyEventControllerBlock))]
    [MyComponentType(typeof(MyEventBlockIntegrity))]
    public class MyEventBlockIntegrity : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent
    {
        /// <summary>
        /// Generic helper keyed by component stack and valued by float ratio; it is null until Init
        /// runs.
        /// </summary>
        private MyEventControllerGenericEvent<IMyComponentStack> m_eventGeneric;

        public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventBlockIntegrity;
        public override string ComponentTypeDebugString => "MyEventBlockIntegrity";
        public bool IsThresholdUsed => true;
        public bool IsBlocksListUsed => true;
        public bool IsConditionSelectionUsed => true;
        public string YesNoToolbarYesDescription { get; }
        public string YesNoToolbarNoDescription { get; }
        /// <summary>
        /// Copied from the definition in Init; stays 0 when the definition is not a
        /// MyEventBlockIntegrityDefinition.
        /// </summary>
        public long UniqueSelectionId { get; private set; }
        public bool IsSelected { get; set; }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            MyEventBlockIntegrityDefinition integrityDefinition = definition as MyEventBlockIntegrityDefinition;
            if (integrityDefinition != null)
            {
                UniqueSelectionId = integrityDefinition.UniqueSelectionId;
            }
            // The helper calls back through these delegates to find each block's key and value and
            // to attach or detach the change handler.
            m_eventGeneric = new MyEventControllerGenericEvent<IMyComponentStack>
            {
                GetTriggerStateKey = GetTriggerStateKey,
                GetTriggerStateValue = GetTriggerStateValue,
                SubscribeBlockEvent = SubscribeBlockEvent,
                UnsubscribeBlockEvent = UnsubscribeBlockEvent,
                EventName = EventDisplayName
            };
            // Only the server listens for detailed-info changes, so only the server raises the
            // network events below; clients learn of changes through those events.
            if (Sync.IsServer)
            {
                m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
            }
        }

        /// <summary>
        /// Runs on the server when the helper reports a new value for a watched block in a given
        /// slot. Nothing is sent unless the owning entity is a terminal block.
        /// </summary>
        private void OnDetailedInfoChanged(int slot, long entityId, float value, bool triggered)
        {
            if (!(Entity is IMyTerminalBlock))
                return;
            if (triggered)
            {
                // A triggered change goes to every client through the plain Broadcast event.
                MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
                return;
            }
            // A change that did not trigger uses the BroadcastTerminalInfo event instead.
            MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
        }

        [Event(null, 87)]
        [Reliable]
        [ServerInvoked]
        [BroadcastTerminalInfo]
        private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, float value)
        {
            UpdateDetailedInfo(slot, entityId, value);
        }

        [Event(null, 93)]
        [Reliable]
        [ServerInvoked]
        [Broadcast]
        private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, float value)
        {
            UpdateDetailedInfo(slot, entityId, value);
        }

        /// <summary>
        /// Both network events end here on the receiving side.
        /// </summary>
        private void UpdateDetailedInfo(int slot, long entityId, float value)
        {
            // A dedicated server shows no terminal text, so rebuilding it there is skipped.
            if (Sync.IsDedicated)
                return;
            IMyTerminalBlock terminalBlock = Entity as IMyTerminalBlock;
            IMyEventControllerBlock controllerBlock = Entity as IMyEventControllerBlock;
            if (terminalBlock != null && controllerBlock != null)
            {
                // The text is cleared first so the helper writes a fresh entry using the
                // controller's current threshold and condition. It is then marked dirty so the
                // terminal redraws it.
                terminalBlock.ClearDetailedInfo();
                m_eventGeneric.UpdateDetailedInfo(terminalBlock.GetDetailedInfo(), controllerBlock.Threshold, slot, entityId, value, controllerBlock.IsLowerOrEqualCondition);
                terminalBlock.SetDetailedInfoDirty();
            }
        }

        /// <summary>
        /// The stack is also the sender of IntegrityChanged, so the handler can pass it straight
        /// back to the helper as the same key.
        /// </summary>
        private IMyComponentStack GetTriggerStateKey(IMyTerminalBlock block)
        {
            return block.SlimBlock.ComponentStack;
        }

        /// <summary>
        /// The ratio read here is the value the helper weighs against the controller's Threshold.
        /// </summary>
        private float GetTriggerStateValue(IMyComponentStack stack)
        {
            return stack.IntegrityRatio;
        }

        /// <summary>
        /// Subscribe and unsubscribe must attach and detach the same handler, or a removed block
        /// would keep calling OnIntegrityChanged.
        /// </summary>
        private void SubscribeBlockEvent(IMyTerminalBlock block)
        {
            block.SlimBlock.ComponentStack.IntegrityChanged += OnIntegrityChanged;
        }

        private void UnsubscribeBlockEvent(IMyTerminalBlock block)
        {
            block.SlimBlock.ComponentStack.IntegrityChanged -= OnIntegrityChanged;
        }

        /// <summary>
        /// New blocks are registered with the controller's current threshold and lower-or-equal
        /// flag. If the owner is not an event controller block, nothing is added.
        /// </summary>
        public void AddBlocks(List<IMyTerminalBlock> blocks)
        {
            IMyEventControllerBlock controllerBlock = Entity as IMyEventControllerBlock;
            if (controllerBlock != null)
            {
                m_eventGeneric.AddBlocks(blocks, controllerBlock.Threshold, controllerBlock.IsLowerOrEqualCondition);
            }
        }

        /// <summary>
        /// Both the previous and the new ratio are forwarded with the threshold, so the helper sees
        /// both sides of a change.
        /// </summary>
        private void OnIntegrityChanged(IMyComponentStack stack, float previousIntegrityRatio, float newIntegrityRatio)
        {
            IMyEventControllerBlock controllerBlock = Entity as IMyEventControllerBlock;
            if (controllerBlock != null)
            {
                m_eventGeneric.RaiseEvent(stack, controllerBlock, previousIntegrityRatio, newIntegrityRatio, controllerBlock.Threshold);
            }
        }

        /// <summary>
        /// Re-evaluates watched blocks against the controller's current threshold, passing null as
        /// the last argument.
        /// </summary>
        public void NotifyValuesChanged()
        {
            IMyEventControllerBlock controllerBlock = Entity as IMyEventControllerBlock;
            if (controllerBlock != null)
            {
                m_eventGeneric.NotifyValuesChanged(controllerBlock, controllerBlock.Threshold, null);
            }
        }

        public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
        {
            m_eventGeneric.RemoveBlocks(blocks);
        }

        /// <summary>
        /// Accepts any terminal block.
        /// </summary>
        public bool IsBlockValidForList(IMyTerminalBlock block)
        {
            return true;
        }

        /// <summary>
        /// Adds no terminal controls of its own.
        /// </summary>
        public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock { }
    }
}
