/*
 * Raises event-controller events when a rotor or hinge gains or loses its top part, which makes
 * this a yes/no condition with no threshold. Init stores the callbacks in a
 * MyEventControllerGenericBooleanEvent, whose values are bool? and are shown as Attached, Detached
 * or empty text. Handlers are attached to any mechanical connection block, but only IMyMotorStator
 * instances are forwarded to RaiseEvent, and attached there means TopGrid is not null. As in the
 * threshold events, only the server listens for detailed-info changes and sends them out as RPCs,
 * and non-dedicated peers rebuild the controller's detailed info from them.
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
	[MyComponentBuilder(typeof(MyObjectBuilder_EventRotorHingeAttachedDetached), true)]
	[MyComponentType(typeof(MyEventRotorHingeAttachedDetached))]
	[MyEntityDependencyType(typeof(IMyEventControllerBlock))]
	public class MyEventRotorHingeAttachedDetached : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent
	{
		/// <summary>
		/// Created in Init. Every block-list, attach-change and detailed-info call below goes
		/// through it, so none may run before Init.
		/// </summary>
		private MyEventControllerGenericBooleanEvent<IMyMotorStator> m_eventGeneric;

		/// <summary>
		/// Null when Init is given a definition of another type, and UniqueSelectionId then stays
		/// 0.
		/// </summary>
		private MyEventRotorHingeAttachedDetachedDefinition m_componentDefinition;

		public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventRotorHingeAttachedDetached;

		public override string ComponentTypeDebugString => "MyEventRotorHingeAttachedDetached";

		public bool IsThresholdUsed => false;

		public bool IsBlocksListUsed => true;

		public bool IsConditionSelectionUsed => false;

		/// <summary>
		/// Both descriptions are read from the localized texts on each access.
		/// </summary>
		public string YesNoToolbarYesDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_Attached_Yes);

		public string YesNoToolbarNoDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_Attached_No);

		public long UniqueSelectionId { get; private set; }

		public bool IsSelected { get; set; }

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			m_componentDefinition = definition as MyEventRotorHingeAttachedDetachedDefinition;
			if (m_componentDefinition != null)
			{
				UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
			}
			// Unlike the threshold events, this one also needs GetTriggerStateValueString to turn
			// the bool? state into display text.
			m_eventGeneric = new MyEventControllerGenericBooleanEvent<IMyMotorStator>
			{
				GetTriggerStateKey = GetTriggerStateKey,
				GetTriggerStateValue = GetTriggerStateValue,
				GetTriggerStateValueString = GetTriggerStateValueString,
				SubscribeBlockEvent = SubscribeBlockEvent,
				UnsubscribeBlockEvent = UnsubscribeBlockEvent,
				EventName = EventDisplayName
			};
			// Only the server raises the detailed-info RPCs. Clients update only when they receive
			// them.
			if (Sync.IsServer)
			{
				m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
			}
		}

		private void OnDetailedInfoChanged(int slot, long entityId, bool? value, bool triggered)
		{
			if (base.Entity is IMyTerminalBlock)
			{
				// A triggering change goes to all peers, and any other change uses the variant
				// marked BroadcastTerminalInfo.
				if (triggered)
				{
					MyMultiplayer.RaiseEvent(this, (MyEventRotorHingeAttachedDetached x) => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
				}
				else
				{
					MyMultiplayer.RaiseEvent(this, (MyEventRotorHingeAttachedDetached x) => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
				}
			}
		}

		[ServerInvoked]
		[Reliable]
		[BroadcastTerminalInfo]
		private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, [Nullable] bool? value)
		{
			UpdateDetailedInfo(slot, entityId, value);
		}

		[ServerInvoked]
		[Reliable]
		[Broadcast]
		private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, [Nullable] bool? value)
		{
			UpdateDetailedInfo(slot, entityId, value);
		}

		private void UpdateDetailedInfo(int slot, long entityId, [Nullable] bool? value)
		{
			// Dedicated servers skip this. The entity must be both a terminal block and an event
			// controller, or the text is left as it is.
			if (!Sync.IsDedicated && base.Entity is IMyTerminalBlock myTerminalBlock && base.Entity is IMyEventControllerBlock myEventControllerBlock)
			{
				myTerminalBlock.ClearDetailedInfo();
				// The Threshold is passed, but unlike the threshold events no lower-or-equal flag
				// is passed.
				m_eventGeneric.UpdateDetailedInfo(myTerminalBlock.GetDetailedInfo(), myEventControllerBlock.Threshold, slot, entityId, value);
				myTerminalBlock.SetDetailedInfoDirty();
			}
		}

		private IMyMotorStator GetTriggerStateKey(IMyTerminalBlock block)
		{
			return block as IMyMotorStator;
		}

		/// <summary>
		/// True when Top is not null and false otherwise, so this callback never returns null.
		/// </summary>
		private bool? GetTriggerStateValue(IMyMotorStator block)
		{
			return block.Top != null;
		}

		/// <summary>
		/// For example, null gives an empty string, false gives the Detached text, and true gives
		/// the Attached text.
		/// </summary>
		private string GetTriggerStateValueString(bool? stateValue)
		{
			if (stateValue.HasValue)
			{
				if (!stateValue.Value)
				{
					return MyTexts.GetString(MySpaceTexts.BlockPropertiesText_MotorDetached);
				}
				return MyTexts.GetString(MySpaceTexts.BlockPropertiesText_MotorAttached);
			}
			return string.Empty;
		}

		private void SubscribeBlockEvent(IMyTerminalBlock block)
		{
			// Any mechanical connection block gets the handler. The handler itself then ignores
			// blocks that are not IMyMotorStator.
			if (block is IMyMechanicalConnectionBlock myMechanicalConnectionBlock)
			{
				myMechanicalConnectionBlock.OnAttachedChanged += MechConnBlock_OnAttachedChanged;
			}
		}

		private void MechConnBlock_OnAttachedChanged(IMyMechanicalConnectionBlock motor)
		{
			// Both casts must succeed, or the change is dropped.
			if (base.Entity is IMyEventControllerBlock myEventControllerBlock && motor is IMyMotorStator myMotorStator)
			{
				// The new state is true when TopGrid is not null.
				m_eventGeneric.RaiseEvent(myMotorStator, myEventControllerBlock, myMotorStator.TopGrid != null);
			}
		}

		private void UnsubscribeBlockEvent(IMyTerminalBlock block)
		{
			// Uses the same method group as SubscribeBlockEvent, so the -= removes exactly that
			// handler.
			if (block is IMyMechanicalConnectionBlock myMechanicalConnectionBlock)
			{
				myMechanicalConnectionBlock.OnAttachedChanged -= MechConnBlock_OnAttachedChanged;
			}
		}

		public bool IsBlockValidForList(IMyTerminalBlock block)
		{
			// The list accepts only IMyMotorStator blocks, although subscription itself works on
			// any mechanical connection block.
			return block is IMyMotorStator;
		}

		public void AddBlocks(List<IMyTerminalBlock> blocks)
		{
			// The generic boolean event receives the entity itself and no Threshold or condition
			// flag. The call is made even when the entity is not a controller.
			m_eventGeneric.AddBlocks(base.Entity, blocks);
		}

		public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
		{
			// Delegates without checking the entity type.
			m_eventGeneric.RemoveBlocks(blocks);
		}

		public void NotifyValuesChanged()
		{
			if (base.Entity is IMyEventControllerBlock myEventControllerBlock)
			{
				// Only the controller is passed, with no Threshold, unlike the threshold events.
				m_eventGeneric.NotifyValuesChanged(myEventControllerBlock);
			}
		}

		public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
		{
		}
	}
}
