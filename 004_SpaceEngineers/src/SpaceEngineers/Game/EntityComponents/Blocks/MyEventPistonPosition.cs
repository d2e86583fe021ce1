/*
 * Lets an event controller block react to how far the pistons in its block list have moved. Init
 * builds a generic event helper and gives it delegates that pick pistons out of terminal blocks,
 * read their NormalizedPosition and hook or unhook their change event. Each position change goes
 * to the helper together with the controller's threshold. On the server, the helper's detail
 * notices are sent over the network, and each receiving machine rebuilds the controller's detail
 * text. Init must run first, since every other call uses the helper it creates.
 */
using System;
using System.Collections.Generic;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRageMath;
using Sandbox.Common.ObjectBuilders;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MyEventPistonPosition))]
    [MyEntityDependencyType(typeof(IMyEventControllerBlock))]
    [MyComponentBuilder(typeof(MyObjectBuilder_EventPistonPosition), true)]
    public class MyEventPistonPosition : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent
    {
        private MyEventPistonPositionDefinition m_componentDefinition;
        /// <summary>
        /// Shared helper behind the list, value and display calls; created in Init.
        /// </summary>
        private MyEventControllerGenericEvent<IMyPistonBase> m_eventGeneric;
        /// <summary>
        /// Copied from the definition in Init; stays 0 when the definition is missing or of another
        /// type.
        /// </summary>
        public long UniqueSelectionId { get; private set; }
        public string YesNoToolbarYesDescription { get; }
        public string YesNoToolbarNoDescription { get; }

        public MyStringId EventDisplayName
        {
            get
            {
                return MySpaceTexts.DisplayName_EventPistonPosition;
            }
        }

        public override string ComponentTypeDebugString
        {
            get
            {
                return "MyEventPistonPosition";
            }
        }

        public bool IsThresholdUsed
        {
            get
            {
                return true;
            }
        }

        public bool IsBlocksListUsed
        {
            get
            {
                return true;
            }
        }

        public bool IsConditionSelectionUsed
        {
            get
            {
                return true;
            }
        }

        public bool IsSelected { get; set; }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            // The as cast yields null rather than throwing for a foreign definition type, which is
            // why the id copy below is guarded.
            this.m_componentDefinition = (definition as MyEventPistonPositionDefinition);
            if (this.m_componentDefinition != null)
            {
                this.UniqueSelectionId = this.m_componentDefinition.UniqueSelectionId;
            }
            // These delegates are the helper's only way to treat a generic terminal block as a
            // piston. The helper is built whether or not the definition matched, so later calls
            // never meet a null helper.
            this.m_eventGeneric = new MyEventControllerGenericEvent<IMyPistonBase>
            {
                GetTriggerStateKey = new Func<IMyTerminalBlock, IMyPistonBase>(this.GetTriggerStateKey),
                GetTriggerStateValue = new Func<IMyPistonBase, float>(this.GetTriggerStateValue),
                SubscribeBlockEvent = new Action<IMyTerminalBlock>(this.SubscribeBlockEvent),
                UnsubscribeBlockEvent = new Action<IMyTerminalBlock>(this.UnsubscribeBlockEvent),
                EventName = this.EventDisplayName
            };
            // Only the server listens, so detail text reaches clients solely through the two
            // server-invoked network events below.
            if (Sandbox.Game.Multiplayer.Sync.IsServer)
            {
                this.m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
            }
        }

        /// <summary>
        /// Picks the network event by outcome: triggered changes use the [Broadcast] event, the
        /// rest use the [BroadcastTerminalInfo] one. Both carry the same slot, entity id and value
        /// into UpdateDetailedInfo. Nothing is sent when the entity is not a terminal block.
        /// </summary>
        private void OnDetailedInfoChanged(int slot, long entityId, float value, bool triggered)
        {
            if (base.Entity is IMyTerminalBlock)
            {
                if (triggered)
                {
                    MyMultiplayer.RaiseEvent<MyEventPistonPosition, int, long, float>(this, (MyEventPistonPosition x) => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value, default(EndpointId));
                }
                else
                {
                    MyMultiplayer.RaiseEvent<MyEventPistonPosition, int, long, float>(this, (MyEventPistonPosition x) => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value, default(EndpointId));
                }
            }
        }

		/// <summary>
		/// The two receivers share a body; only their attributes decide who gets the update.
		/// </summary>
		[Event(null, 83)]
		[Reliable]
		[ServerInvoked]
		[BroadcastTerminalInfo]
		private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, float value)
		{
			this.UpdateDetailedInfo(slot, entityId, value);
		}

		[Event(null, 89)]
		[Reliable]
		[ServerInvoked]
		[Broadcast]
		private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, float value)
		{
			this.UpdateDetailedInfo(slot, entityId, value);
		}

        /// <summary>
        /// Rebuilds the detail text from one reported value. It clears the old text, lets the
        /// helper write into the block's detail buffer using the current threshold and comparison
        /// mode, then marks the block dirty so the new text is picked up. Without the clear, text
        /// would pile up across updates. This is skipped on a dedicated server.
        /// </summary>
        private void UpdateDetailedInfo(int slot, long entityId, float value)
        {
            if (!Sandbox.Game.Multiplayer.Sync.IsDedicated)
            {
                IMyTerminalBlock myTerminalBlock = base.Entity as IMyTerminalBlock;
                if (myTerminalBlock != null)
                {
                    IMyEventControllerBlock eventController = base.Entity as IMyEventControllerBlock;
                    if (eventController != null)
                    {
                        myTerminalBlock.ClearDetailedInfo();
                        this.m_eventGeneric.UpdateDetailedInfo(myTerminalBlock.GetDetailedInfo(), (float)eventController.Threshold, slot, entityId, value, eventController.IsLowerOrEqualCondition);
                        myTerminalBlock.SetDetailedInfoDirty();
                    }
                }
            }
        }

        private IMyPistonBase GetTriggerStateKey(IMyTerminalBlock block)
        {
            return block as IMyPistonBase;
        }

        private float GetTriggerStateValue(IMyPistonBase piston)
        {
            return piston.NormalizedPosition;
        }

        /// <summary>
        /// Runs for each block added to the list; non-pistons are ignored, so only piston moves
        /// reach OnNormalizedPositionChanged.
        /// </summary>
        private void SubscribeBlockEvent(IMyTerminalBlock block)
        {
            IMyPistonBase myPistonBase = block as IMyPistonBase;
            if (myPistonBase != null)
            {
                myPistonBase.NormalizedPositionChanged += new Action<IMyPistonBase, float, float>(this.OnNormalizedPositionChanged);
            }
        }

        private void UnsubscribeBlockEvent(IMyTerminalBlock block)
        {
            IMyPistonBase myPistonBase = block as IMyPistonBase;
            if (myPistonBase != null)
            {
                // A freshly built delegate still detaches the earlier one, because delegates for
                // the same method and target compare equal.
                myPistonBase.NormalizedPositionChanged -= new Action<IMyPistonBase, float, float>(this.OnNormalizedPositionChanged);
            }
        }

        /// <summary>
        /// Example: a piston moving from 0.2 to 0.6 arrives as previousValue 0.2 and newValue 0.6,
        /// and both go to the helper with the threshold converted to float.
        /// </summary>
        private void OnNormalizedPositionChanged(IMyPistonBase piston, float previousValue, float newValue)
        {
            IMyEventControllerBlock myEventControllerBlock = base.Entity as IMyEventControllerBlock;
            if (myEventControllerBlock != null)
            {
                this.m_eventGeneric.RaiseEvent(piston, myEventControllerBlock, previousValue, newValue, (float)myEventControllerBlock.Threshold);
            }
        }

        public bool IsBlockValidForList(IMyTerminalBlock block)
        {
            return block is IMyPistonBase;
        }

        /// <summary>
        /// Passes the current threshold and comparison mode along with the blocks; does nothing if
        /// the entity is not an event controller.
        /// </summary>
        public void AddBlocks(List<IMyTerminalBlock> blocks)
        {
            IMyEventControllerBlock myEventControllerBlock = this.Entity as IMyEventControllerBlock;
            if (myEventControllerBlock != null)
            {
                this.m_eventGeneric.AddBlocks(blocks, (float)myEventControllerBlock.Threshold, myEventControllerBlock.IsLowerOrEqualCondition);
            }
        }

        public void NotifyValuesChanged()
        {
            IMyEventControllerBlock myEventControllerBlock = this.Entity as IMyEventControllerBlock;
            if (myEventControllerBlock != null)
            {
                this.m_eventGeneric.NotifyValuesChanged(myEventControllerBlock, (float)myEventControllerBlock.Threshold, null);
            }
        }

        /// <summary>
        /// Unlike adding, removal needs no controller values, so it runs whatever the entity is.
        /// </summary>
        public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
        {
            this.m_eventGeneric.RemoveBlocks(blocks);
        }

        public void CreateTerminalInterfaceControls<T>()
        where T : IMyTerminalBlock
        {
        }
    }
}
