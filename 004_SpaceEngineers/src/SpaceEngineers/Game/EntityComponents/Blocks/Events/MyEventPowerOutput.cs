/*
 * Turns changes in a power producer's output into event-controller events, using
 * CurrentOutputRatio as the watched value for every listed producer. Init stores the component's
 * callbacks in a MyEventControllerGenericEvent, which needs them to read a producer's key and
 * value and to subscribe or unsubscribe it. AddBlocks and RemoveBlocks route blocks to that
 * object, and each CurrentOutputRatioChanged is passed to its RaiseEvent with the controller's
 * Threshold. The server alone turns DetailedInfoChanged into RPCs, and every non-dedicated peer
 * rebuilds the controller's detailed info from them.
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
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyComponentBuilder(typeof(MyObjectBuilder_EventPowerOutput), true)]
	[MyComponentType(typeof(MyEventPowerOutput))]
	[MyEntityDependencyType(typeof(IMyEventControllerBlock))]
	public class MyEventPowerOutput : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent
	{
		/// <summary>
		/// Created in Init. All block-list, value-change and detailed-info calls below go through
		/// it, so none may run before Init.
		/// </summary>
		private MyEventControllerGenericEvent<IMyPowerProducer> m_eventGeneric;

		/// <summary>
		/// Null when Init receives a definition of another type, and UniqueSelectionId then stays
		/// 0.
		/// </summary>
		private MyEventPowerOutputDefinition m_componentDefinition;

		public override string ComponentTypeDebugString => "MyEventPowerOutput";

		public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventPowerOutput;

		public bool IsThresholdUsed => true;

		public bool IsBlocksListUsed => true;

		public string YesNoToolbarYesDescription { get; }

		public string YesNoToolbarNoDescription { get; }

		public bool IsConditionSelectionUsed => true;

		public long UniqueSelectionId { get; private set; }

		public bool IsSelected { get; set; }

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			m_componentDefinition = definition as MyEventPowerOutputDefinition;
			if (m_componentDefinition != null)
			{
				UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
			}
			// The key is the block cast to IMyPowerProducer, and the value compared against the
			// Threshold is its CurrentOutputRatio.
			m_eventGeneric = new MyEventControllerGenericEvent<IMyPowerProducer>
			{
				GetTriggerStateKey = GetTriggerStateKey,
				GetTriggerStateValue = GetTriggerStateValue,
				SubscribeBlockEvent = SubscribeBlockEvent,
				UnsubscribeBlockEvent = UnsubscribeBlockEvent,
				EventName = EventDisplayName
			};
			// Clients never subscribe here. They rebuild their text only when the server's RPCs
			// arrive.
			if (Sync.IsServer)
			{
				m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
			}
		}

		private void OnDetailedInfoChanged(int slot, long entityId, float value, bool triggered)
		{
			if (base.Entity is IMyTerminalBlock)
			{
				// A triggering change goes to all peers, and any other change uses the variant
				// marked BroadcastTerminalInfo.
				if (triggered)
				{
					MyMultiplayer.RaiseEvent(this, (MyEventPowerOutput x) => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
				}
				else
				{
					MyMultiplayer.RaiseEvent(this, (MyEventPowerOutput x) => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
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
			// Dedicated servers skip the rebuild. The entity must be both a terminal block and an
			// event controller, because the text and the Threshold come from these two views of
			// it.
			if (!Sync.IsDedicated && base.Entity is IMyTerminalBlock myTerminalBlock && base.Entity is IMyEventControllerBlock myEventControllerBlock)
			{
				// The text is cleared first, then the generic event writes the current slot and
				// value, and the info is marked dirty last.
				myTerminalBlock.ClearDetailedInfo();
				m_eventGeneric.UpdateDetailedInfo(myTerminalBlock.GetDetailedInfo(), myEventControllerBlock.Threshold, slot, entityId, value, myEventControllerBlock.IsLowerOrEqualCondition);
				myTerminalBlock.SetDetailedInfoDirty();
			}
		}

		private IMyPowerProducer GetTriggerStateKey(IMyTerminalBlock block)
		{
			return block as IMyPowerProducer;
		}

		private float GetTriggerStateValue(IMyPowerProducer producer)
		{
			return producer.CurrentOutputRatio;
		}

		/// <summary>
		/// Blocks that are not power producers are ignored. The -= in UnsubscribeBlockEvent uses
		/// the same method group, so it removes exactly this handler.
		/// </summary>
		private void SubscribeBlockEvent(IMyTerminalBlock block)
		{
			if (block is IMyPowerProducer myPowerProducer)
			{
				myPowerProducer.CurrentOutputRatioChanged += OnCurrentOutputRatioChanged;
			}
		}

		private void UnsubscribeBlockEvent(IMyTerminalBlock block)
		{
			if (block is IMyPowerProducer myPowerProducer)
			{
				myPowerProducer.CurrentOutputRatioChanged -= OnCurrentOutputRatioChanged;
			}
		}

		/// <summary>
		/// Both the old and the new ratio are forwarded. The change is dropped if the entity is not
		/// an event controller.
		/// </summary>
		private void OnCurrentOutputRatioChanged(IMyPowerProducer producer, float oldValue, float newValue)
		{
			if (base.Entity is IMyEventControllerBlock myEventControllerBlock)
			{
				m_eventGeneric.RaiseEvent(producer, myEventControllerBlock, oldValue, newValue, myEventControllerBlock.Threshold);
			}
		}

		/// <summary>
		/// Limits the controller's block list to power producers.
		/// </summary>
		public bool IsBlockValidForList(IMyTerminalBlock block)
		{
			return block is IMyPowerProducer;
		}

		public void AddBlocks(List<IMyTerminalBlock> blocks)
		{
			if (base.Entity is IMyEventControllerBlock myEventControllerBlock)
			{
				// Threshold and the lower-or-equal setting are read at the moment the blocks are
				// added. Nothing is added if the entity is not a controller.
				m_eventGeneric.AddBlocks(blocks, myEventControllerBlock.Threshold, myEventControllerBlock.IsLowerOrEqualCondition);
			}
		}

		public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
		{
			// Delegates without checking the entity type.
			m_eventGeneric.RemoveBlocks(blocks);
		}

		public void NotifyValuesChanged()
		{
			// Passes the controller's current Threshold to the generic event, so a changed setting
			// can be applied to blocks already in the list.
			if (base.Entity is IMyEventControllerBlock myEventControllerBlock)
			{
				m_eventGeneric.NotifyValuesChanged(myEventControllerBlock, myEventControllerBlock.Threshold);
			}
		}

		public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
		{
		}
	}
}
