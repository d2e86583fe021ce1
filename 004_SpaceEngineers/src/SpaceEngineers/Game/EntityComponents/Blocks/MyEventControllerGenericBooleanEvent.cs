using System;
using System.Collections.Generic;
using System.Text;
using Sandbox.Game.Localization;
using Sandbox.ModAPI;
using VRage;
using VRage.ModAPI;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	/// <summary>
	/// The event controller's trigger logic for a watched yes/no state (a door open, a connector
	/// connected). Slot 0 fires when a block's state turns true and slot 1 when it turns false;
	/// a null state (a door still moving) changes nothing. With several blocks, OR mode fires
	/// slot 0 on any block and slot 1 once none is true; AND mode fires slot 0 once all are true
	/// and slot 1 as soon as any turns false.
	/// </summary>
	public class MyEventControllerGenericBooleanEvent<T> : MyEventControllerGenericEventBase<T> where T : class
	{
		public Func<T, bool?> GetTriggerStateValue;

		public Func<bool?, string> GetTriggerStateValueString;

		/// <summary>Slot shown, entity id of the changed block, its new state, and whether a slot fired.</summary>
		public event Action<int, long, bool?, bool> DetailedInfoChanged;

		/// <summary>Only a component that sits on an event controller watches blocks.</summary>
		public void AddBlocks(IMyEntity entity, List<IMyTerminalBlock> blocks)
		{
			if (!(entity is IMyEventControllerBlock))
			{
				return;
			}
			AddBlocks(blocks, (T key) => GetTriggerStateValue(key) == true);
		}

		/// <summary>A watched block reports its state; a slot fires only when the state changed.</summary>
		public void RaiseEvent(T key, IMyEventControllerBlock block, bool? value)
		{
			if (key == null || !m_triggerStates.TryGetValue(key, out var value2))
			{
				return;
			}
			bool triggered = value.HasValue && value.Value != value2 && TriggerAction(block, key, value.Value);
			this.DetailedInfoChanged?.Invoke(m_lastSlot, FindEntityId(key), value, triggered);
		}

		/// <summary>
		/// The controller's settings changed: every block's current state is read again and each
		/// slot fires at most once.
		/// </summary>
		public void NotifyValuesChanged(IMyEventControllerBlock block)
		{
			Dictionary<T, bool> dictionary = new Dictionary<T, bool>();
			foreach (KeyValuePair<T, bool> triggerState in m_triggerStates)
			{
				bool? flag = GetTriggerStateValue(triggerState.Key);
				if (flag.HasValue && flag.Value != triggerState.Value)
				{
					dictionary.Add(triggerState.Key, flag.Value);
				}
			}
			bool triggered = TriggerChangedStates(block, dictionary);
			this.DetailedInfoChanged?.Invoke(m_lastSlot, 0L, null, triggered);
		}

		/// <summary>
		/// Writes the status text: event, the state of each watched block and the output slot
		/// counted from 1. The state sent belongs to the block with entityId; the others read
		/// their own. The threshold is not used by yes/no events.
		/// </summary>
		public void UpdateDetailedInfo(StringBuilder info, float threshold, int slot, long entityId, bool? value)
		{
			MyTexts.AppendFormat(info, MySpaceTexts.EventInfo, MyTexts.GetString(EventName));
			info.AppendLine();
			foreach (KeyValuePair<long, IMyTerminalBlock> observedBlock in m_observedBlocks)
			{
				bool? stateValue = (observedBlock.Key == entityId) ? value : GetTriggerStateValue(GetTriggerStateKey(observedBlock.Value));
				MyTexts.AppendFormat(info, MySpaceTexts.EventBlockInputInfo, observedBlock.Value.CustomName, GetTriggerStateValueString(stateValue), string.Empty);
				info.AppendLine();
			}
			MyTexts.AppendFormat(info, MySpaceTexts.EventOutputInfo, slot + 1);
		}
	}
}
