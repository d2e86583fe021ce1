/*
 * Raises event-controller events when watched doors open or close, with parachutes excluded. Door
 * status is reduced to a three-state value: open is true, closed is false, and moving or other
 * states are null. Both door open and door close events feed one handler, which passes the door's
 * current open flag to the generic boolean event. On the server, detailed-info changes are sent to
 * clients by reliable RPCs, and clients rebuild the block's detailed info text from the
 * controller's threshold and the reported state.
 */
using System.Collections.Generic;
using System.Text;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.ModAPI;
using SpaceEngineers.Game.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.Serialization;
using VRage.Utils;
using DoorStatus = Sandbox.ModAPI.Ingame.DoorStatus;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events;

[MyComponentBuilder(typeof(MyObjectBuilder_EventDoorOpened), true)]
[MyEntityDependencyType(typeof(IMyEventControllerBlock))]
[MyComponentType(typeof(MyEventDoorOpened))]
public class MyEventDoorOpened : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent
{
	/// <summary>
	/// Generic boolean event keyed by door; Init wires its callbacks to the methods below.
	/// </summary>
	private MyEventControllerGenericBooleanEvent<IMyDoor> m_eventGeneric;
	private MyEventDoorOpenedDefinition m_componentDefinition;
	public override string ComponentTypeDebugString => "MyEventDoorOpened";
	public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventDoorOpened;
	public bool IsThresholdUsed => false;
	public bool IsBlocksListUsed => true;
	public bool IsConditionSelectionUsed => false;
	public string YesNoToolbarYesDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_Open_Yes);
	public string YesNoToolbarNoDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_Open_No);
	public long UniqueSelectionId { get; private set; }
	public bool IsSelected { get; set; }
	public override void Init(MyComponentDefinitionBase definition)
	{
		base.Init(definition);
		m_componentDefinition = definition as MyEventDoorOpenedDefinition;
		if (m_componentDefinition != null)
		{
			UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
		}
		m_eventGeneric = new MyEventControllerGenericBooleanEvent<IMyDoor>
		{
			GetTriggerStateKey = GetTriggerStateKey,
			GetTriggerStateValue = GetTriggerStateValue,
			GetTriggerStateValueString = GetTriggerStateValueString,
			SubscribeBlockEvent = SubscribeBlockEvent,
			UnsubscribeBlockEvent = UnsubscribeBlockEvent,
			EventName = EventDisplayName
		};
		// Only the server forwards detailed-info changes; clients get them through the RPCs below.
		if (Sync.IsServer)
		{
			m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
		}
	}
	/// <summary>
	/// A triggered change is broadcast to all clients; any other change uses the limited
	/// terminal-info broadcast. The nullable value is carried as-is, so an in-between door state
	/// reaches clients as null.
	/// </summary>
	private void OnDetailedInfoChanged(int slot, long entityId, bool? value, bool triggered)
	{
		if (base.Entity is IMyTerminalBlock)
		{
			if (triggered)
			{
				MyMultiplayer.RaiseEvent(this, (MyEventDoorOpened x) => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
			}
			else
			{
				MyMultiplayer.RaiseEvent(this, (MyEventDoorOpened x) => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
			}
		}
	}
	[Reliable]
	[ServerInvoked]
	[BroadcastTerminalInfo]
	private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, [Nullable] bool? value)
	{
		UpdateDetailedInfo(slot, entityId, value);
	}
	[Reliable]
	[ServerInvoked]
	[Broadcast]
	private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, [Nullable] bool? value)
	{
		UpdateDetailedInfo(slot, entityId, value);
	}
	/// <summary>
	/// Dedicated servers skip this because they have no UI. The text is cleared, rebuilt with the
	/// controller's Threshold, then marked dirty for redraw.
	/// </summary>
	private void UpdateDetailedInfo(int slot, long entityId, [Nullable] bool? value)
	{
		if (Sync.IsDedicated)
		{
			return;
		}
		if (base.Entity is IMyTerminalBlock myTerminalBlock && base.Entity is IMyEventControllerBlock myEventControllerBlock)
		{
			myTerminalBlock.ClearDetailedInfo();
			m_eventGeneric.UpdateDetailedInfo(myTerminalBlock.GetDetailedInfo(), myEventControllerBlock.Threshold, slot, entityId, value);
			myTerminalBlock.SetDetailedInfoDirty();
		}
	}
	/// <summary>
	/// Returns null for a block that is not a door.
	/// </summary>
	private IMyDoor GetTriggerStateKey(IMyTerminalBlock block)
	{
		return block as IMyDoor;
	}
	/// <summary>
	/// Only the settled Open and Closed statuses give a value; for example, a door that is still
	/// opening yields null.
	/// </summary>
	private bool? GetTriggerStateValue(IMyDoor door)
	{
		if (door.Status == DoorStatus.Open)
		{
			return true;
		}
		if (door.Status == DoorStatus.Closed)
		{
			return false;
		}
		return null;
	}
	/// <summary>
	/// A null state shows as an empty string, so nothing is displayed for a door in transition.
	/// </summary>
	private string GetTriggerStateValueString(bool? stateValue)
	{
		if (stateValue.HasValue)
		{
			return MyTexts.GetString(((bool)stateValue) ? MySpaceTexts.EventState_DoorOpened : MySpaceTexts.EventState_DoorClosed);
		}
		return string.Empty;
	}
	private void SubscribeBlockEvent(IMyTerminalBlock block)
	{
		// Opening and closing both go to the same handler, which reads the door's state itself.
		if (block is IMyDoor myDoor)
		{
			myDoor.OnDoorOpened += OnOpenChanged;
			myDoor.OnDoorClosed += OnOpenChanged;
		}
	}
	private void UnsubscribeBlockEvent(IMyTerminalBlock block)
	{
		if (block is IMyDoor myDoor)
		{
			myDoor.OnDoorOpened -= OnOpenChanged;
			myDoor.OnDoorClosed -= OnOpenChanged;
		}
	}
	/// <summary>
	/// Uses door.Open, not Status, so the raised value is always true or false, unlike the nullable
	/// GetTriggerStateValue.
	/// </summary>
	private void OnOpenChanged(IMyDoor door)
	{
		if (base.Entity is IMyEventControllerBlock componentContainer)
		{
			m_eventGeneric.RaiseEvent(door, componentContainer, door.Open);
		}
	}
	public bool IsBlockValidForList(IMyTerminalBlock block)
	{
		// Parachutes are doors too, but they are rejected so they cannot be chosen for this event.
		if (block is IMyDoor)
		{
			return !(block is IMyParachute);
		}
		return false;
	}
	public void AddBlocks(List<IMyTerminalBlock> blocks)
	{
		// No condition flag is passed, unlike the distance event, because IsConditionSelectionUsed
		// is false.
		m_eventGeneric.AddBlocks(base.Entity, blocks);
	}
	public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
	{
		m_eventGeneric.RemoveBlocks(blocks);
	}
	public void NotifyValuesChanged()
	{
		if (base.Entity is IMyEventControllerBlock componentContainer)
		{
			m_eventGeneric.NotifyValuesChanged(componentContainer);
		}
	}
	public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
	{
	}
}
