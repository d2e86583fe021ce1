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
	/// met and slot 1 as it stops being met, by the AND or OR rule of
	/// MyEventControllerGenericEventBase.
	/// </summary>
	public class MyEventControllerGenericEvent<T> : MyEventControllerGenericEventBase<T> where T : class
	{
		public Func<T, float> GetTriggerStateValue;

		/// <summary>Values are fractions shown as percent unless the event sets its own unit and format.</summary>
		public MyStringId ValueSymbol = MyCommonTexts.PercentSign;

		public Func<float, string> FormatValue = (float value) => MyValueFormatter.GetFormatedFloat(value * 100f, 1);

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
			AddBlocks(blocks, (T key) => IsConditionMet(GetTriggerStateValue(key), threshold, isLowerOrEqualCondition));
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
			bool triggered = TriggerChangedStates(block, dictionary);
			this.DetailedInfoChanged?.Invoke(m_lastSlot, 0L, currentValue ?? 0f, triggered);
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
