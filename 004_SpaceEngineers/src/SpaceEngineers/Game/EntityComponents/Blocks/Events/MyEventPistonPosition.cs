/*
 * Turns piston movement into event-controller events, using each listed piston's normalized
 * position as the watched value. Init stores the component's callbacks in a
 * MyEventControllerGenericEvent, which needs them to read a piston's key and value and to
 * subscribe or unsubscribe it. Blocks reach that object through AddBlocks and RemoveBlocks, and
 * each NormalizedPositionChanged is forwarded to its RaiseEvent together with the controller's
 * Threshold. On the server, changes reported through DetailedInfoChanged go out as RPCs, and every
 * non-dedicated peer then rebuilds the controller's detailed info text.
 */
using System.Collections.Generic;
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
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyComponentBuilder(typeof(MyObjectBuilder_EventPistonPosition), true)]
	[MyComponentType(typeof(MyEventPistonPosition))]
	[MyEntityDependencyType(typeof(IMyEventControllerBlock))]
	public class MyEventPistonPosition : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent
	{
		/// <summary>
		/// Set in Init. It is null when the definition passed there is of another type, and
		/// UniqueSelectionId then keeps its default of 0.
		/// </summary>
		private MyEventPistonPositionDefinition m_componentDefinition;
		/// <summary>
		/// Created in Init. Every block-list, value-change and detailed-info call in this class
		/// goes through it, so none of them may run before Init.
		/// </summary>
		private MyEventControllerGenericEvent<IMyPistonBase> m_eventGeneric;

		public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventPistonPosition;

		public override string ComponentTypeDebugString => "MyEventPistonPosition";

		public bool IsThresholdUsed => true;

		public bool IsBlocksListUsed => true;

		public bool IsConditionSelectionUsed => true;

		public long UniqueSelectionId { get; private set; }

		public string YesNoToolbarYesDescription { get; }

		public string YesNoToolbarNoDescription { get; }

		public bool IsSelected { get; set; }

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			m_componentDefinition = definition as MyEventPistonPositionDefinition;
			if (m_componentDefinition != null)
			{
				UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
			}
			// These callbacks make the generic event work with pistons: the key is the block cast
			// to IMyPistonBase, and the value is its NormalizedPosition.
			m_eventGeneric = new MyEventControllerGenericEvent<IMyPistonBase>
			{
				GetTriggerStateKey = GetTriggerStateKey,
				GetTriggerStateValue = GetTriggerStateValue,
				SubscribeBlockEvent = SubscribeBlockEvent,
				UnsubscribeBlockEvent = UnsubscribeBlockEvent,
				EventName = EventDisplayName
			};
			// Only the server listens for detailed-info changes, so only the server raises the
			// RPCs below. Clients learn of the changes by receiving those RPCs.
			if (Sync.IsServer)
			{
				m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
			}
		}

		private void OnDetailedInfoChanged(int slot, long entityId, float value, bool triggered)
		{
			if (base.Entity is IMyTerminalBlock)
			{
				// A change that triggered the event is sent to all peers. Otherwise the variant
				// marked BroadcastTerminalInfo is used.
				if (triggered)
				{
					MyMultiplayer.RaiseEvent(this, (MyEventPistonPosition x) => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
				}
				else
				{
					MyMultiplayer.RaiseEvent(this, (MyEventPistonPosition x) => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
				}
			}
		}

		[ServerInvoked]
		[Reliable]
		[BroadcastTerminalInfo]
		private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, float value)
		{
			UpdateDetailedInfo(slot, entityId, value);
		}

		[ServerInvoked]
		[Reliable]
		[Broadcast]
		private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, float value)
		{
			UpdateDetailedInfo(slot, entityId, value);
		}

		private void UpdateDetailedInfo(int slot, long entityId, float value)
		{
			// Dedicated servers skip this. The entity must also be both a terminal block and an
			// event controller, or the text is left as it is.
			if (!Sync.IsDedicated && base.Entity is IMyTerminalBlock myTerminalBlock && base.Entity is IMyEventControllerBlock myEventControllerBlock)
			{
				// The old text is cleared before the generic event writes the new text for this
				// slot and value, and the info is marked dirty only after that.
				myTerminalBlock.ClearDetailedInfo();
				m_eventGeneric.UpdateDetailedInfo(myTerminalBlock.GetDetailedInfo(), myEventControllerBlock.Threshold, slot, entityId, value, myEventControllerBlock.IsLowerOrEqualCondition);
				myTerminalBlock.SetDetailedInfoDirty();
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
		/// Non-piston blocks are ignored. UnsubscribeBlockEvent uses the same method group, so its
		/// -= removes exactly this handler.
		/// </summary>
		private void SubscribeBlockEvent(IMyTerminalBlock block)
		{
			if (block is IMyPistonBase myPistonBase)
			{
				myPistonBase.NormalizedPositionChanged += OnNormalizedPositionChanged;
			}
		}

		private void UnsubscribeBlockEvent(IMyTerminalBlock block)
		{
			if (block is IMyPistonBase myPistonBase)
			{
				myPistonBase.NormalizedPositionChanged -= OnNormalizedPositionChanged;
			}
		}

		private void OnNormalizedPositionChanged(IMyPistonBase piston, float previousValue, float newValue)
		{
			// If the entity is not an event controller there is no Threshold to pass, so the
			// change is dropped.
			if (base.Entity is IMyEventControllerBlock myEventControllerBlock)
			{
				m_eventGeneric.RaiseEvent(piston, myEventControllerBlock, previousValue, newValue, myEventControllerBlock.Threshold);
			}
		}

		/// <summary>
		/// Limits the blocks the controller's list accepts to pistons.
		/// </summary>
		public bool IsBlockValidForList(IMyTerminalBlock block)
		{
			return block is IMyPistonBase;
		}

		public void AddBlocks(List<IMyTerminalBlock> blocks)
		{
			// The blocks are passed with the controller's current Threshold and its lower-or-equal
			// setting. If the entity is not a controller, nothing is added.
			if (base.Entity is IMyEventControllerBlock myEventControllerBlock)
			{
				m_eventGeneric.AddBlocks(blocks, myEventControllerBlock.Threshold, myEventControllerBlock.IsLowerOrEqualCondition);
			}
		}

		public void NotifyValuesChanged()
		{
			if (base.Entity is IMyEventControllerBlock myEventControllerBlock)
			{
				m_eventGeneric.NotifyValuesChanged(myEventControllerBlock, myEventControllerBlock.Threshold);
			}
		}

		/// <summary>
		/// Unlike the methods around it, this does not check the entity type before delegating.
		/// </summary>
		public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
		{
			m_eventGeneric.RemoveBlocks(blocks);
		}

		/// <summary>
		/// Adds no terminal controls of its own.
		/// </summary>
		public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
		{
		}
	}
}
