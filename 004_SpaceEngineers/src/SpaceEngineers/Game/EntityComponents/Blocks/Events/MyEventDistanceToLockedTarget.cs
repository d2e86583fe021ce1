/*
 * Raises event-controller events when the distance to a locked target crosses a configurable
 * trigger distance. Watched blocks are either cockpits, whose distance comes from the seated
 * pilot's targeting component, or blocks that carry their own target-locking component. The
 * trigger distance is a synced float that OnAddedToContainer fills from the builder saved by
 * Deserialize, or from the definition default, so Deserialize must run first. On the server,
 * detailed-info changes from the generic event go out as reliable RPCs, and clients rebuild the
 * block's detailed info text from them. Static helpers look up this component on a block so the
 * terminal slider can read and write the synced value.
 */
using System.Collections.Generic;
using System.Text;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Components.Interfaces;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.Sync;
using VRage.Utils;
using MyCharacter = Sandbox.Game.Entities.Character.MyCharacter;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events;

[MyComponentBuilder(typeof(MyObjectBuilder_EventDistanceToLockedTarget), true)]
[MyEntityDependencyType(typeof(IMyEventControllerBlock))]
[MyComponentType(typeof(MyEventDistanceToLockedTarget))]
public class MyEventDistanceToLockedTarget : MyEventProxyEntityComponent, IMyEventComponentWithGui, IMyEventControllerEntityComponent, IMyTerminalControlsProviderComponent
{
	/// <summary>
	/// Generic event keyed by the watched block; Init wires its callbacks to this component's
	/// lookup and subscription methods.
	/// </summary>
	private MyEventControllerGenericEvent<IMyTerminalBlock> m_eventGeneric;
	private MyEventDistanceToLockedTargetDefinition m_definition;
	/// <summary>
	/// Holds the deserialized builder only until OnAddedToContainer applies its distance; it is
	/// then cleared.
	/// </summary>
	private MyObjectBuilder_EventDistanceToLockedTarget m_deserializeBuilder;
	/// <summary>
	/// Trigger distance synced in both directions, so a client-side slider change reaches the
	/// server and the server's ValueChanged handler.
	/// </summary>
	private readonly Sync<float, SyncDirection.BothWays> m_distanceToLockedTargetTrigger;
	public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventDistanceToLockedTargetChanged;
	public override string ComponentTypeDebugString => "MyEventDistanceToLockedTarget";
	public long UniqueSelectionId { get; private set; }
	public bool IsSelected { get; set; }
	public bool IsThresholdUsed => false;
	public bool IsBlocksListUsed => true;
	public bool IsConditionSelectionUsed => true;
	public string YesNoToolbarYesDescription { get; }
	public string YesNoToolbarNoDescription { get; }
	public override void Init(MyComponentDefinitionBase definition)
	{
		base.Init(definition);
		m_definition = definition as MyEventDistanceToLockedTargetDefinition;
		if (m_definition != null)
		{
			UniqueSelectionId = m_definition.UniqueSelectionId;
		}
		m_eventGeneric = new MyEventControllerGenericEvent<IMyTerminalBlock>
		{
			GetTriggerStateKey = GetTriggerStateKey,
			GetTriggerStateValue = GetTriggerStateValue,
			SubscribeBlockEvent = SubscribeBlockEvent,
			UnsubscribeBlockEvent = UnsubscribeBlockEvent,
			EventName = EventDisplayName,
			ValueSymbol = MyCommonTexts.LengthUnitSymbol,
			FormatValue = FormatValue
		};
		// Only the server forwards detailed-info changes; clients receive them through the RPCs
		// below.
		if (Sync.IsServer)
		{
			m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
		}
	}
	/// <summary>
	/// A NaN distance means no lock (GetTriggerStateValue returns NaN when there is no locking
	/// component) and is shown as the not-locked text; any other value is formatted with 0 decimal
	/// places.
	/// </summary>
	private string FormatValue(float value)
	{
		if (float.IsNaN(value))
		{
			return MyTexts.GetString(MySpaceTexts.DisplayName_EventDistanceToLockedTarget_NotLocked);
		}
		return MyValueFormatter.GetFormatedFloat(value, 0);
	}
	public override void OnAddedToContainer()
	{
		base.OnAddedToContainer();
		// Declares 1 to float.MaxValue as the accepted range for the synced value; the slider
		// separately limits it to 1 through the definition's MaxDistance.
		m_distanceToLockedTargetTrigger.ValidateRange(1f, float.MaxValue);
		if (m_deserializeBuilder != null)
		{
			m_distanceToLockedTargetTrigger.SetLocalValue(m_deserializeBuilder.DistanceToLockedTarget);
			m_deserializeBuilder = null;
		}
		else
		{
			// With no saved builder, the definition must be present here, otherwise m_definition
			// is null and this dereference throws.
			m_distanceToLockedTargetTrigger.SetLocalValue(m_definition.DefaultDistance);
		}
		if (Sync.IsServer)
		{
			// Both restored and freshly added components hook value changes here.
			m_distanceToLockedTargetTrigger.ValueChanged -= OnDistanceToLockedTargetTriggerChanged;
			// Removing the handler before adding it keeps a repeated OnAddedToContainer from
			// attaching it twice.
			m_distanceToLockedTargetTrigger.ValueChanged += OnDistanceToLockedTargetTriggerChanged;
		}
	}
	/// <summary>
	/// A new trigger distance makes the generic event re-check the watched blocks against it.
	/// </summary>
	private void OnDistanceToLockedTargetTriggerChanged(SyncBase obj)
	{
		NotifyValuesChanged();
	}
	public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
	{
		// The base builder is cast to this component's builder type, so base.Serialize must
		// produce that type or obj is null.
		var obj = base.Serialize(copy) as MyObjectBuilder_EventDistanceToLockedTarget;
		obj.DistanceToLockedTarget = m_distanceToLockedTargetTrigger.Value;
		return obj;
	}
	public override void Deserialize(MyObjectBuilder_ComponentBase builder)
	{
		base.Deserialize(builder);
		m_deserializeBuilder = builder as MyObjectBuilder_EventDistanceToLockedTarget;
	}
	public override bool IsSerialized()
	{
		return true;
	}
	/// <summary>
	/// A triggered change is broadcast to every client; any other change uses the limited
	/// terminal-info broadcast.
	/// </summary>
	private void OnDetailedInfoChanged(int slot, long entityId, float value, bool triggered)
	{
		if (base.Entity is IMyTerminalBlock)
		{
			if (triggered)
			{
				MyMultiplayer.RaiseEvent(this, (MyEventDistanceToLockedTarget x) => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
			}
			else
			{
				MyMultiplayer.RaiseEvent(this, (MyEventDistanceToLockedTarget x) => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
			}
		}
	}
	[Reliable]
	[ServerInvoked]
	[BroadcastTerminalInfo]
	private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, float value)
	{
		UpdateDetailedInfo(slot, entityId, value);
	}
	[Reliable]
	[ServerInvoked]
	[Broadcast]
	private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, float value)
	{
		UpdateDetailedInfo(slot, entityId, value);
	}
	/// <summary>
	/// Dedicated servers have no UI, so there is nothing to render. The text is cleared, rebuilt
	/// from the trigger distance, slot, entity, value and lower-or-equal condition, then marked
	/// dirty so it is redrawn.
	/// </summary>
	private void UpdateDetailedInfo(int slot, long entityId, float value)
	{
		if (Sync.IsDedicated)
		{
			return;
		}
		if (base.Entity is IMyTerminalBlock myTerminalBlock && base.Entity is IMyEventControllerBlock myEventControllerBlock)
		{
			myTerminalBlock.ClearDetailedInfo();
			m_eventGeneric.UpdateDetailedInfo(myTerminalBlock.GetDetailedInfo(), m_distanceToLockedTargetTrigger.Value, slot, entityId, value, myEventControllerBlock.IsLowerOrEqualCondition);
			myTerminalBlock.SetDetailedInfoDirty();
		}
	}
	/// <summary>
	/// The block itself is the key, so a cockpit and a locking block are tracked the same way.
	/// </summary>
	private IMyTerminalBlock GetTriggerStateKey(IMyTerminalBlock block)
	{
		return block;
	}
	private float GetTriggerStateValue(IMyTerminalBlock lockableBlock)
	{
		IMyDistanceToLockedTarget targetLockingImplementation = GetTargetLockingImplementation(lockableBlock, out var _);
		if (targetLockingImplementation != null)
		{
			return targetLockingImplementation.DistanceToLockedTarget;
		}
		return float.NaN;
	}
	private void SubscribeBlockEvent(IMyTerminalBlock block)
	{
		// For a cockpit, this subscribes to the current pilot's locking component, if there is
		// one, and to occupancy changes so later pilots can be followed.
		IMyDistanceToLockedTarget targetLockingImplementation = GetTargetLockingImplementation(block, out var cockpit);
		if (targetLockingImplementation != null)
		{
			targetLockingImplementation.DistanceToLockedTargetChanged += OnDistanceToLockedTarget;
		}
		if (cockpit != null)
		{
			cockpit.IsOccupiedChanged += CockpitIsOccupiedChanged;
		}
	}
	private void UnsubscribeBlockEvent(IMyTerminalBlock block)
	{
		// Unsubscribes in the opposite order to SubscribeBlockEvent; only the current pilot is
		// looked up, so a handler left on an earlier pilot is not removed here.
		IMyDistanceToLockedTarget targetLockingImplementation = GetTargetLockingImplementation(block, out var cockpit);
		if (cockpit != null)
		{
			cockpit.IsOccupiedChanged -= CockpitIsOccupiedChanged;
		}
		if (targetLockingImplementation != null)
		{
			targetLockingImplementation.DistanceToLockedTargetChanged -= OnDistanceToLockedTarget;
		}
	}
	/// <summary>
	/// Moves the distance subscription from the previous pilot to the current one, so only the
	/// seated pilot's distance changes reach OnDistanceToLockedTarget.
	/// </summary>
	private void CockpitIsOccupiedChanged(IMyCockpit cockpit)
	{
		IMyDistanceToLockedTarget targetLocking = null;
		if (TryGetPilotLockingImplementation(cockpit.LastPilot, out targetLocking))
		{
			targetLocking.DistanceToLockedTargetChanged -= OnDistanceToLockedTarget;
		}
		if (TryGetPilotLockingImplementation(cockpit.Pilot, out targetLocking))
		{
			targetLocking.DistanceToLockedTargetChanged += OnDistanceToLockedTarget;
		}
	}
	/// <summary>
	/// A cockpit is accepted even when empty, because the cockpit out value is non-null whether or
	/// not a pilot is present.
	/// </summary>
	public bool IsBlockValidForList(IMyTerminalBlock block)
	{
		IMyCockpit cockpit;
		return GetTargetLockingImplementation(block, out cockpit) != null || cockpit != null;
	}
	/// <summary>
	/// The cockpit case takes precedence: a cockpit's result comes only from its pilot, and the
	/// block's own MyTargetLockingBlockComponent is checked only for non-cockpits. Returns null for
	/// an empty cockpit or a block without the component.
	/// </summary>
	private IMyDistanceToLockedTarget GetTargetLockingImplementation(IMyTerminalBlock block, out IMyCockpit cockpit)
	{
		IMyDistanceToLockedTarget targetLockingImplementation = null;
		cockpit = block as IMyCockpit;
		if (cockpit != null)
		{
			TryGetPilotLockingImplementation(cockpit.Pilot, out targetLockingImplementation);
		}
		else if (block.Components.TryGet<MyTargetLockingBlockComponent>(out var component))
		{
			targetLockingImplementation = component;
		}
		return targetLockingImplementation;
	}
	private static bool TryGetPilotLockingImplementation(IMyCharacter pilot, out IMyDistanceToLockedTarget targetLocking)
	{
		if (pilot != null && pilot.Components.TryGet<MyTargetLockingComponent>(out var component))
		{
			targetLocking = component;
			return true;
		}
		targetLocking = null;
		return false;
	}
	public void AddBlocks(List<IMyTerminalBlock> blocks)
	{
		if (base.Entity is IMyEventControllerBlock myEventControllerBlock)
		{
			// Passes the synced trigger and the controller's lower-or-equal setting so the generic
			// event can evaluate the newly added blocks.
			m_eventGeneric.AddBlocks(blocks, m_distanceToLockedTargetTrigger, myEventControllerBlock.IsLowerOrEqualCondition);
		}
	}
	public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
	{
		if (base.Entity is IMyEventControllerBlock)
		{
			m_eventGeneric.RemoveBlocks(blocks);
		}
	}
	/// <summary>
	/// Maps the change back to the list key. A block-owned locking component raises for its own
	/// block, and a pilot's component raises for the cockpit the pilot is using. A pilot not in a
	/// cockpit raises nothing.
	/// </summary>
	private void OnDistanceToLockedTarget(IMyDistanceToLockedTarget targetLocking, float previousDistance, float newDistance)
	{
		if (!(base.Entity is IMyEventControllerBlock myEventControllerBlock))
		{
			return;
		}
		if (targetLocking.Entity is IMyTerminalBlock myTerminalBlock)
		{
			m_eventGeneric.RaiseEvent(myTerminalBlock, myEventControllerBlock, previousDistance, newDistance, m_distanceToLockedTargetTrigger);
		}
		else if (targetLocking.Entity is MyCharacter { UsingEntity: IMyCockpit entity } myCharacter)
		{
			m_eventGeneric.RaiseEvent(entity, myEventControllerBlock, previousDistance, newDistance, m_distanceToLockedTargetTrigger);
		}
	}
	public void NotifyValuesChanged()
	{
		if (base.Entity is IMyEventControllerBlock componentContainer)
		{
			m_eventGeneric.NotifyValuesChanged(componentContainer, m_distanceToLockedTargetTrigger, null);
		}
	}
	public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
	{
	}
	public void CreateTerminalControls<T>() where T : MyTerminalBlock
	{
		// The slider shows the synced trigger distance from 1 up to the definition's MaxDistance,
		// with the value written in length units.
		MyTerminalControlSlider<T> myTerminalControlSlider = new MyTerminalControlSlider<T>("NaturalGravityChangedSlider", MySpaceTexts.DisplayName_EventDistanceToLockedTarget, MySpaceTexts.DisplayName_EventDistanceToLockedTarget);
		myTerminalControlSlider.SetLimits(1f, m_definition.MaxDistance);
		myTerminalControlSlider.DefaultValue = m_definition.DefaultDistance;
		myTerminalControlSlider.Writer = delegate(T b, StringBuilder result)
		{
			result.Append(MyValueFormatter.GetFormatedFloat(GetValue(b), 0)).Append(MyTexts.GetString(MyCommonTexts.LengthUnitSymbol));
		};
		myTerminalControlSlider.Visible = (T b) => IsVisible(b);
		myTerminalControlSlider.Getter = (T b) => GetValue(b);
		myTerminalControlSlider.Setter = delegate(T b, float v)
		{
			SetValue(b, v);
		};
		myTerminalControlSlider.EnableActions(0.05f, IsVisible);
		MyTerminalControlFactory.AddControl(myTerminalControlSlider);
	}
	public int TerminalControlCreationPriority => 1;
	/// <summary>
	/// Returns 0 when the block lacks this component. That is below the slider minimum of 1.
	/// </summary>
	private static float GetValue<T>(T b) where T : IMyTerminalBlock
	{
		if (b.Components.TryGet<MyEventDistanceToLockedTarget>(out var component))
		{
			return component.m_distanceToLockedTargetTrigger.Value;
		}
		return 0f;
	}
	/// <summary>
	/// Writing Value goes through the sync, so the change is replicated and fires ValueChanged on
	/// the server.
	/// </summary>
	private static void SetValue<T>(T b, float value) where T : IMyTerminalBlock
	{
		if (b.Components.TryGet<MyEventDistanceToLockedTarget>(out var component))
		{
			component.m_distanceToLockedTargetTrigger.Value = value;
		}
	}
	/// <summary>
	/// The slider is shown only while this event is the one selected on the controller block.
	/// </summary>
	private static bool IsVisible<T>(T b) where T : IMyTerminalBlock
	{
		if (b.Components.TryGet<MyEventDistanceToLockedTarget>(out var component))
		{
			return component.IsSelected;
		}
		return false;
	}
}
