using System;
using System.Collections.Generic;
using System.Text;
using Sandbox.Game.Localization;
using Sandbox.ModAPI;
using VRage;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	/// <summary>
	/// The event controller's trigger logic for a watched value compared with a threshold. Each
	/// watched key (a block, or what the event reads from it) keeps whether its value meets the
	/// condition (at or above the threshold, or at or under it with the lower-or-equal
	/// condition). When a value crosses the threshold, slot 0 fires as the condition becomes
	/// met and slot 1 as it stops being met. With several keys, OR mode fires slot 0 on any key
	/// and slot 1 once none meets it; AND mode fires slot 0 once all meet it and slot 1 as soon
	/// as any stops.
	/// </summary>
	public class MyEventControllerGenericEvent<T> where T : class
	{
		private const int ABOVE_ACTION_SLOT = 0;

		private const int BELLOW_ACTION_SLOT = 1;

		private readonly Dictionary<long, IMyTerminalBlock> m_observedBlocks = new Dictionary<long, IMyTerminalBlock>();

		private readonly Dictionary<T, bool> m_triggerStates = new Dictionary<T, bool>();

		private int m_lastSlot;

		public Func<IMyTerminalBlock, T> GetTriggerStateKey;

		public Func<T, float> GetTriggerStateValue;

		public Action<IMyTerminalBlock> SubscribeBlockEvent;

		public Action<IMyTerminalBlock> UnsubscribeBlockEvent;

		public MyStringId EventName;

		/// <summary>Values are fractions shown as percent unless the event sets its own unit and format.</summary>
		public MyStringId ValueSymbol = MyCommonTexts.PercentSign;

		public Func<float, string> FormatValue = (float value) => MyValueFormatter.GetFormatedFloat(value * 100f, 1);

		/// <summary>
		/// False for events that watch the controller's own grid: they hook the grid themselves,
		/// and their key appears with the first change raised.
		/// </summary>
		public bool IsObservingBlocks = true;

		/// <summary>Slot shown, entity id of the changed block, its new value, and whether a slot fired.</summary>
		public event Action<int, long, float, bool> DetailedInfoChanged;

		private static bool IsConditionMet(float value, float threshold, bool isLowerOrEqualCondition)
		{
			if (!isLowerOrEqualCondition)
			{
				return value >= threshold;
			}
			return value <= threshold;
		}

		public void AddBlocks(List<IMyTerminalBlock> blocks, float threshold, bool isLowerOrEqualCondition)
		{
			foreach (IMyTerminalBlock block in blocks)
			{
				T key = GetTriggerStateKey(block);
				if (key != null && !m_observedBlocks.ContainsKey(block.EntityId))
				{
					m_observedBlocks.Add(block.EntityId, block);
					// The starting state comes from the current value, so adding a block does not
					// fire at once.
					m_triggerStates[key] = IsConditionMet(GetTriggerStateValue(key), threshold, isLowerOrEqualCondition);
					if (IsObservingBlocks)
					{
						SubscribeBlockEvent(block);
					}
					block.OnClosing += OnBlockClosing;
				}
			}
		}

		public void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks)
		{
			foreach (IMyTerminalBlock block in blocks)
			{
				if (m_observedBlocks.Remove(block.EntityId))
				{
					if (IsObservingBlocks)
					{
						UnsubscribeBlockEvent(block);
					}
					block.OnClosing -= OnBlockClosing;
					T key = GetTriggerStateKey(block);
					if (key != null && FindEntityId(key) == 0L)
					{
						m_triggerStates.Remove(key);
					}
				}
			}
		}

		private void OnBlockClosing(VRage.ModAPI.IMyEntity entity)
		{
			if (entity is IMyTerminalBlock block)
			{
				RemoveBlocks(new IMyTerminalBlock[] { block });
			}
		}

		private long FindEntityId(T key)
		{
			foreach (KeyValuePair<long, IMyTerminalBlock> observedBlock in m_observedBlocks)
			{
				if (GetTriggerStateKey(observedBlock.Value) == key)
				{
					return observedBlock.Key;
				}
			}
			return 0L;
		}

		/// <summary>
		/// A watched value changed from previousValue to newValue. A slot fires only when the two
		/// lie on different sides of the threshold; the new value is reported either way.
		/// </summary>
		public void RaiseEvent(T key, IMyEventControllerBlock block, float previousValue, float newValue, float threshold)
		{
			if (key == null || (IsObservingBlocks && !m_triggerStates.ContainsKey(key)))
			{
				return;
			}
			bool isLowerOrEqualCondition = block.IsLowerOrEqualCondition;
			if (!m_triggerStates.ContainsKey(key))
			{
				m_triggerStates[key] = IsConditionMet(previousValue, threshold, isLowerOrEqualCondition);
			}
			bool flag = IsConditionMet(newValue, threshold, isLowerOrEqualCondition);
			bool triggered = IsConditionMet(previousValue, threshold, isLowerOrEqualCondition) != flag && TriggerAction(block, key, flag);
			this.DetailedInfoChanged?.Invoke(m_lastSlot, FindEntityId(key), newValue, triggered);
		}

		/// <summary>
		/// The threshold or the condition changed: every key is checked again with its current
		/// value (or the value given) and each slot fires at most once.
		/// </summary>
		public void NotifyValuesChanged(IMyEventControllerBlock block, float threshold, float? currentValue = null)
		{
			Dictionary<T, bool> dictionary = new Dictionary<T, bool>();
			foreach (KeyValuePair<T, bool> triggerState in m_triggerStates)
			{
				bool flag = IsConditionMet(currentValue ?? GetTriggerStateValue(triggerState.Key), threshold, block.IsLowerOrEqualCondition);
				if (flag != triggerState.Value)
				{
					dictionary.Add(triggerState.Key, flag);
				}
			}
			bool triggered = false;
			bool aboveExecuted = false;
			bool bellowExecuted = false;
			foreach (KeyValuePair<T, bool> item in dictionary)
			{
				if ((item.Value ? aboveExecuted : bellowExecuted) || !TriggerAction(block, item.Key, item.Value))
				{
					continue;
				}
				triggered = true;
				if (item.Value)
				{
					aboveExecuted = true;
				}
				else
				{
					bellowExecuted = true;
				}
			}
			this.DetailedInfoChanged?.Invoke(m_lastSlot, 0L, currentValue ?? 0f, triggered);
		}

		/// <summary>
		/// Records the key's new state and fires its slot when the AND or OR rule allows. A
		/// controller that is not working records nothing, so the crossing is seen again later.
		/// </summary>
		private bool TriggerAction(IMyEventControllerBlock block, T key, bool conditionMet)
		{
			if (!block.IsWorking)
			{
				return false;
			}
			m_triggerStates[key] = conditionMet;
			bool flag = block.IsAndModeEnabled ? (!conditionMet || !m_triggerStates.ContainsValue(false)) : (conditionMet || !m_triggerStates.ContainsValue(true));
			if (flag)
			{
				m_lastSlot = (conditionMet ? ABOVE_ACTION_SLOT : BELLOW_ACTION_SLOT);
				block.TriggerAction(m_lastSlot);
			}
			return flag;
		}

		/// <summary>
		/// Writes the status text: event, condition, threshold, the value of each watched block
		/// (or the one value of a grid event) and the output slot counted from 1. The value sent
		/// belongs to the block with entityId; the other blocks read their own.
		/// </summary>
		public void UpdateDetailedInfo(StringBuilder info, float threshold, int slot, long entityId, float value, bool isLowerOrEqualCondition)
		{
			MyTexts.AppendFormat(info, MySpaceTexts.EventInfo, MyTexts.GetString(EventName));
			info.AppendLine();
			MyTexts.AppendFormat(info, isLowerOrEqualCondition ? MySpaceTexts.EventBellowEqualInfo : MySpaceTexts.EventAboveEqualInfo);
			info.AppendLine();
			string symbol = MyTexts.GetString(ValueSymbol);
			MyTexts.AppendFormat(info, MySpaceTexts.EventThresholdInfo, FormatValue(threshold), symbol);
			info.AppendLine();
			if (!IsObservingBlocks)
			{
				MyTexts.AppendFormat(info, MySpaceTexts.EventInputInfo, FormatValue(value), symbol);
				info.AppendLine();
			}
			else
			{
				foreach (KeyValuePair<long, IMyTerminalBlock> observedBlock in m_observedBlocks)
				{
					float value2 = (observedBlock.Key == entityId) ? value : GetTriggerStateValue(GetTriggerStateKey(observedBlock.Value));
					MyTexts.AppendFormat(info, MySpaceTexts.EventBlockInputInfo, observedBlock.Value.CustomName, FormatValue(value2), symbol);
					info.AppendLine();
				}
			}
			MyTexts.AppendFormat(info, MySpaceTexts.EventOutputInfo, slot + 1);
		}
	}
}
