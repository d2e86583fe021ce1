using System;
using System.Collections.Generic;
using Sandbox.ModAPI;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	/// <summary>
	/// What the event controller's two trigger logics share: the watched blocks, whether each
	/// watched key's condition is met (or its yes/no state is true), and the AND or OR rule. Slot
	/// 0 fires as a key's condition becomes met and slot 1 as it stops being met. OR mode fires
	/// slot 0 on any key and slot 1 once none meets it; AND mode fires slot 0 once all meet it and
	/// slot 1 as soon as any stops.
	/// </summary>
	public abstract class MyEventControllerGenericEventBase<T> where T : class
	{
		private const int ABOVE_ACTION_SLOT = 0;

		private const int BELLOW_ACTION_SLOT = 1;

		protected readonly Dictionary<long, IMyTerminalBlock> m_observedBlocks = new Dictionary<long, IMyTerminalBlock>();

		protected readonly Dictionary<T, bool> m_triggerStates = new Dictionary<T, bool>();

		protected int m_lastSlot;

		public Func<IMyTerminalBlock, T> GetTriggerStateKey;

		public Action<IMyTerminalBlock> SubscribeBlockEvent;

		public Action<IMyTerminalBlock> UnsubscribeBlockEvent;

		public MyStringId EventName;

		/// <summary>
		/// False for events that watch the controller's own grid: they hook the grid themselves,
		/// and their key appears with the first change raised.
		/// </summary>
		public bool IsObservingBlocks = true;

		/// <summary>
		/// Watches each block that gives a key. The starting state is the current one, so adding
		/// a block does not fire at once.
		/// </summary>
		protected void AddBlocks(List<IMyTerminalBlock> blocks, Func<T, bool> isConditionMet)
		{
			foreach (IMyTerminalBlock block in blocks)
			{
				T key = GetTriggerStateKey(block);
				if (key != null && !m_observedBlocks.ContainsKey(block.EntityId))
				{
					m_observedBlocks.Add(block.EntityId, block);
					m_triggerStates[key] = isConditionMet(key);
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

		protected long FindEntityId(T key)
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
		/// The controller's settings changed: the keys whose condition changed are triggered and
		/// each slot fires at most once. Returns whether a slot fired.
		/// </summary>
		protected bool TriggerChangedStates(IMyEventControllerBlock block, Dictionary<T, bool> changedStates)
		{
			bool triggered = false;
			bool aboveExecuted = false;
			bool bellowExecuted = false;
			foreach (KeyValuePair<T, bool> item in changedStates)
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
			return triggered;
		}

		/// <summary>
		/// Records the key's new state and fires its slot when the AND or OR rule allows. A
		/// controller that is not working records nothing, so the change is seen again later.
		/// </summary>
		protected bool TriggerAction(IMyEventControllerBlock block, T key, bool conditionMet)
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
	}
}
