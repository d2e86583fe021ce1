/*
 * Lets an event controller block react to the stored-power ratio of listed batteries or
 * capacitor-equipped blocks. Init builds a generic event helper and hands it callbacks that turn
 * each listed block into a power-ratio source, read its ratio, and hook or unhook its
 * StoredPowerRatioChanged event. Ratio changes are forwarded to the helper together with the
 * controller's own threshold. On the server, the helper's detailed-info updates are sent to
 * clients as reliable RPCs, and each client rebuilds its terminal detailed-info text locally.
 */
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game.Debugging;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Graphics.GUI;
using Sandbox.Game.Gui;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Utils;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.ModAPI;
using VRage.Network;
using VRage.Serialization;
using VRage.Utils;
using VRage.Library.Utils;
using VRage.Game;
using VRage.Input;
using Sandbox.ModAPI;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Game.ModAPI;
using VRage.Game.Entity;
using VRage.Sync;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.Weapons;
using Sandbox.Game.Weapons.Guns;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyComponentBuilder(typeof(MyObjectBuilder_EventStoredPower), true)]
	[MyComponentType(typeof(MyEventStoredPower))]
	[MyEntityDependencyType(typeof(IMyEventControllerBlock))]
	public class MyEventStoredPower : MyEventProxyEntityComponent, IMyEventControllerEntityComponent, IMyEventComponentWithGui
	{
		/// <summary>
		/// Generic event logic keyed by the power-ratio source; it is created in Init, so nothing
		/// that uses it may run before Init.
		/// </summary>
		private MyEventControllerGenericEvent<IMyStoredPowerRatio> m_eventGeneric;

		public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventStoredPower;
		public override string ComponentTypeDebugString => "MyEventStoredPower";

		public long UniqueSelectionId { get; private set; }
		public bool IsSelected { get; set; }

		/// <summary>
		/// All three return true, so this event uses the controller block's shared threshold, block
		/// list and lower-or-equal condition.
		/// </summary>
		public bool IsThresholdUsed => true;
		public bool IsBlocksListUsed => true;
		public bool IsConditionSelectionUsed => true;

		public string YesNoToolbarYesDescription
		{
			get;
		}

		public string YesNoToolbarNoDescription
		{
			get;
		}

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			MyEventStoredPowerDefinition eventStoredPowerDefinition = definition as MyEventStoredPowerDefinition;
			if (eventStoredPowerDefinition != null)
				UniqueSelectionId = eventStoredPowerDefinition.UniqueSelectionId;

			// The callbacks below supply everything type-specific; the helper decides when the
			// event triggers and what detailed info shows.
			m_eventGeneric = new MyEventControllerGenericEvent<IMyStoredPowerRatio>
			{
				GetTriggerStateKey = GetTriggerStateKey,
				GetTriggerStateValue = GetTriggerStateValue,
				SubscribeBlockEvent = SubscribeBlockEvent,
				UnsubscribeBlockEvent = UnsubscribeBlockEvent,
				EventName = EventDisplayName
			};

			// Only the server hooks detailed-info changes; clients get them through the RPCs
			// below.
			if (Sync.IsServer)
			{
				m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
			}
		}

		private void OnDetailedInfoChanged(int slot, long entityId, float value, bool triggered)
		{
			if (this.Entity is IMyTerminalBlock)
			{
				// A triggered update goes to every client, while an untriggered one takes the
				// narrower BroadcastTerminalInfo route.
				if (triggered)
					MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
				else
					MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
			}
		}

		[ServerInvokedAttribute, Reliable, BroadcastTerminalInfo]
		private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, float value)
		{
			UpdateDetailedInfo(slot, entityId, value);
		}


		[ServerInvokedAttribute, Reliable, Broadcast]
		private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, float value)
		{
			UpdateDetailedInfo(slot, entityId, value);
		}

		private void UpdateDetailedInfo(int slot, long entityId, float value)
		{
			// A dedicated server has no terminal to display, so it skips the text rebuild.
			if (!Sync.IsDedicated)
			{
				var txt = this.Entity as IMyTerminalBlock;
				if (txt != null)
				{
					var eventBlock = this.Entity as IMyEventControllerBlock;
					if (eventBlock != null)
					{
						// The text is cleared first so the helper rewrites it instead of appending
						// to the old text, and it is then marked dirty so the display refreshes.
						txt.ClearDetailedInfo();
						m_eventGeneric.UpdateDetailedInfo(txt.GetDetailedInfo(), eventBlock.Threshold, slot, entityId, value, eventBlock.IsLowerOrEqualCondition);
						txt.SetDetailedInfoDirty();
					}
				}
			}
		}

		/// <summary>
		/// Prefers the block itself as the ratio source and falls back to its capacitor component;
		/// it returns null when the block has neither.
		/// </summary>
		private IMyStoredPowerRatio GetTriggerStateKey(IMyTerminalBlock block)
		{
			var battery = block as IMyStoredPowerRatio;
			if (battery == null)
			{
				if (block.Components.TryGet(out MyEntityCapacitorComponent cap))
					battery = cap;
			}

			return battery;
		}

		private float GetTriggerStateValue(IMyStoredPowerRatio battery)
		{
			return battery.StoredPowerRatio;
		}

		private void SubscribeBlockEvent(IMyTerminalBlock block)
		{
			// Uses the same lookup order as GetTriggerStateKey, so the handler sits on the same
			// object whose ratio is read.
			if (block is IMyStoredPowerRatio battery)
			{
				battery.StoredPowerRatioChanged += OnStoredPowerChanged;
			}
			else
			{
				if (block.Components.TryGet(out MyEntityCapacitorComponent cap))
					if (cap is IMyStoredPowerRatio statePowerBlock)
						statePowerBlock.StoredPowerRatioChanged += OnStoredPowerChanged;
			}
		}

		private void UnsubscribeBlockEvent(IMyTerminalBlock block)
		{
			if (block is IMyStoredPowerRatio battery)
			{
				// Mirrors SubscribeBlockEvent exactly, so the handler comes off the object it was
				// attached to.
				battery.StoredPowerRatioChanged -= OnStoredPowerChanged;
			}
			else
			{
				if (block.Components.TryGet(out MyEntityCapacitorComponent cap))
					if (cap is IMyStoredPowerRatio statePowerBlock)
						statePowerBlock.StoredPowerRatioChanged -= OnStoredPowerChanged;
			}
		}

		public bool IsBlockValidForList(IMyTerminalBlock block)
		{
			// Accepts exactly the two kinds of source that GetTriggerStateKey can resolve.
			return block is IMyStoredPowerRatio || block.Components.Has<MyEntityCapacitorComponent>();
		}

		public void AddBlocks(List<IMyTerminalBlock> blocks)
		{
			var eventBlock = this.Entity as IMyEventControllerBlock;
			if (eventBlock != null)
				m_eventGeneric.AddBlocks(blocks, eventBlock.Threshold, eventBlock.IsLowerOrEqualCondition);
		}

		private void OnStoredPowerChanged(IMyStoredPowerRatio powerBlock, float previousStoredPowerRatio, float newStoredPowerRatio)
		{
			var eventBlock = this.Entity as IMyEventControllerBlock;
			// Passes both the old and the new ratio, plus the live threshold, so the helper can
			// compare them against the limit.
			if (eventBlock != null)
				m_eventGeneric.RaiseEvent(powerBlock, eventBlock, previousStoredPowerRatio, newStoredPowerRatio, eventBlock.Threshold);
		}

		public void NotifyValuesChanged()
		{
			var eventBlock = this.Entity as IMyEventControllerBlock;
			if (eventBlock != null)
				m_eventGeneric.NotifyValuesChanged(eventBlock, eventBlock.Threshold, null);
		}

		public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
		{
			m_eventGeneric.RemoveBlocks(blocks);
		}

		public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
		{
		}
	}

	[MyDefinitionType(typeof(MyObjectBuilder_EventStoredPowerDefinition))]
	public class MyEventStoredPowerDefinition : MyComponentDefinitionBase
	{
		/// <summary>
		/// Copied from the object builder and then handed to the component in Init.
		/// </summary>
		public long UniqueSelectionId;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);

			MyObjectBuilder_EventStoredPowerDefinition eventStoredPowerDefinition = (MyObjectBuilder_EventStoredPowerDefinition)builder;
			UniqueSelectionId = eventStoredPowerDefinition.UniqueSelectionId;
		}
	}
}
