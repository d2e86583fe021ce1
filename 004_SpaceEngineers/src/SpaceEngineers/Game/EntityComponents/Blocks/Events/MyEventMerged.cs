/*
 * Watches the merge blocks picked in an event controller's block list and reports whether each one
 * is locked. Init builds a generic boolean event helper and hands it the private callbacks here as
 * delegates. AddBlocks and RemoveBlocks forward the selected blocks to that helper. When a watched
 * block's merge state changes, OnMergeStateChanged queues the raise with Locked mapped to true. On
 * the server, detailed-info changes are relayed to clients: to everyone when the event triggered,
 * otherwise through the BroadcastTerminalInfo variant. Non-dedicated peers then rebuild the
 * controller's detailed info text.
 */
using System;
using System.Collections.Generic;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Lights;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using Sandbox.ModAPI;
using SpaceEngineers.Game.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Utils;
using VRageMath;
using VRage.Network;
using VRage.Serialization;
using Sandbox;
using Sandbox.Game.Localization;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyComponentType(typeof(MyEventMerged))]
	[MyEntityDependencyType(typeof(IMyEventControllerBlock))]
	[MyComponentBuilder(typeof(MyObjectBuilder_EventMerged), true)]
	public class MyEventMerged : MyEventProxyEntityComponent, IMyEventComponentWithGui
	{
		public override string ComponentTypeDebugString => "MyEventMerged";

		/// <inheritdoc />
		public MyStringId EventDisplayName => MySpaceTexts.DisplayName_EventMerged;

		/// <inheritdoc />
		public bool IsThresholdUsed => false;

		/// <inheritdoc />
		public bool IsBlocksListUsed => true;

		/// <inheritdoc />
		public string YesNoToolbarYesDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_Merge_Yes);

		/// <inheritdoc />
		public string YesNoToolbarNoDescription => MyTexts.GetString(MySpaceTexts.YesNoToolbarTooltip_EC_Merge_No);

		/// <inheritdoc />
		public bool IsConditionSelectionUsed => false;

		/// <summary>
		/// Copied from the definition in Init; stays 0 when the definition is not a
		/// MyEventMergedDefinition.
		/// </summary>
		public long UniqueSelectionId { get; private set; }

		/// <inheritdoc />
		public bool IsSelected { get; set; }

		private MyEventMergedDefinition m_componentDefinition;

		private MyEventControllerGenericBooleanEvent<IMyShipMergeBlock> m_eventGeneric;

		/// <inheritdoc />
		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			// The as-cast yields null for any other definition type, and that case is tolerated
			// rather than thrown.
			m_componentDefinition = definition as MyEventMergedDefinition;
			if (m_componentDefinition != null)
			{
				UniqueSelectionId = m_componentDefinition.UniqueSelectionId;
			}

			// The helper only reaches merge blocks through these callbacks, so the key, value and
			// text conversions below decide how blocks are tracked and shown.
			m_eventGeneric = new MyEventControllerGenericBooleanEvent<IMyShipMergeBlock>
			{
				GetTriggerStateKey = GetTriggerStateKey,
				GetTriggerStateValue = GetTriggerStateValue,
				GetTriggerStateValueString = GetTriggerStateValueString,
				SubscribeBlockEvent = SubscribeBlockEvent,
				UnsubscribeBlockEvent = UnsubscribeBlockEvent,
				EventName = EventDisplayName
			};

			// Only the server relays detailed-info changes, so clients get updates solely through
			// the two RPCs below.
			if (Sync.IsServer)
			{
				m_eventGeneric.DetailedInfoChanged += OnDetailedInfoChanged;
			}
		}

		/// <summary>
		/// When triggered is true, the update goes to every client. Otherwise it goes through the
		/// limited broadcast.
		/// </summary>
		private void OnDetailedInfoChanged(int slot, long entityId, bool? value, bool triggered)
		{
			if (Entity is IMyTerminalBlock)
			{
				if (triggered)
					MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoAllBroadcast, slot, entityId, value);
				else
					MyMultiplayer.RaiseEvent(this, x => x.UpdateDetailedInfoLimitedBroadcast, slot, entityId, value);
			}
		}

		[Reliable, ServerInvoked, BroadcastTerminalInfo]
		private void UpdateDetailedInfoLimitedBroadcast(int slot, long entityId, [Nullable]bool? value)
		{
			UpdateDetailedInfo(slot, entityId, value);
		}

		[Reliable, ServerInvoked, Broadcast]
		private void UpdateDetailedInfoAllBroadcast(int slot, long entityId, [Nullable]bool? value)
		{
			UpdateDetailedInfo(slot, entityId, value);
		}

		private void UpdateDetailedInfo(int slot, long entityId, [Nullable] bool? value)
		{
			// A dedicated server has no UI to refresh. The entity must be both a terminal block
			// (for the info text) and an event controller (for its Threshold).
			if (Sync.IsDedicated == false && Entity is IMyTerminalBlock terminalBlock && Entity is IMyEventControllerBlock block)
			{
				// The text is cleared before the helper writes it and marked dirty afterwards, so
				// stale lines don't remain and the terminal redraws.
				terminalBlock.ClearDetailedInfo();
				m_eventGeneric.UpdateDetailedInfo(terminalBlock.GetDetailedInfo(), block.Threshold, slot, entityId, value);
				terminalBlock.SetDetailedInfoDirty();
			}
		}

		private void SubscribeBlockEvent(IMyTerminalBlock block)
		{
			if (block is IMyShipMergeBlock mergeBlock)
			{
				mergeBlock.MergeStateChanged += OnMergeStateChanged;
			}
		}

		private void UnsubscribeBlockEvent(IMyTerminalBlock block)
		{
			if (block is IMyShipMergeBlock mergeBlock)
			{
				mergeBlock.MergeStateChanged -= OnMergeStateChanged;
			}
		}

		private void OnMergeStateChanged(IMyShipMergeBlock mergeBlock)
		{
			if (Entity is IMyEventControllerBlock block)
			{
				// The lambda reads mergeBlock.State when the queued call runs, not when the event
				// fired, so a state that changes again in between is reported as it is at run
				// time.
				MySandboxGame.Static.Invoke(() => { m_eventGeneric.RaiseEvent(mergeBlock, block, mergeBlock.State == SpaceEngineers.Game.ModAPI.Ingame.MergeState.Locked); }, "Event Merged");
			}
		}

		private string GetTriggerStateValueString(bool? stateValue)
		{
			if (stateValue.HasValue)
			{
				// Maps true and false to localized merged and not-merged texts. A null state shows
				// as an empty string.
				return MyTexts.GetString(stateValue.Value ? MySpaceTexts.EventState_Merged : MySpaceTexts.EventState_NotMerged);
			}

			return string.Empty;
		}

		private bool? GetTriggerStateValue(IMyShipMergeBlock mergeBlock)
		{
			// Every state other than Locked, including mid-merge states, counts as false. Null is
			// never returned despite the nullable type.
			return mergeBlock.State == SpaceEngineers.Game.ModAPI.Ingame.MergeState.Locked;
		}

		private IMyShipMergeBlock GetTriggerStateKey(IMyTerminalBlock block)
		{
			// Returns null for blocks that are not merge blocks.
			return block as IMyShipMergeBlock;
		}

		/// <inheritdoc />
		public bool IsBlockValidForList(IMyTerminalBlock block)
		{
			return block is IMyShipMergeBlock;
		}

		/// <inheritdoc />
		public void AddBlocks(List<IMyTerminalBlock> blocks)
		{
			m_eventGeneric.AddBlocks(Entity, blocks);
		}

		/// <inheritdoc />
		public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
		{
			m_eventGeneric.RemoveBlocks(blocks);
		}

		/// <inheritdoc />
		public void NotifyValuesChanged()
		{
			// Does nothing if the owning entity is not an event controller.
			if (Entity is IMyEventControllerBlock block)
			{
				m_eventGeneric.NotifyValuesChanged(block);
			}
		}

		/// <inheritdoc />
		public void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock
		{
			
		}
	}
}
