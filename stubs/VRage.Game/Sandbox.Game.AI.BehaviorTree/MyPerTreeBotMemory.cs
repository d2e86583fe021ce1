// Engine stand-in: a bot's blackboard: named values its behaviour tree keeps between ticks.
using System;
using System.Collections.Generic;
using VRage.Game;
using VRage.Utils;

namespace Sandbox.Game.AI.BehaviorTree
{
    public partial class MyPerTreeBotMemory
    {
        private readonly Dictionary<MyStringId, MyBBMemoryValue> m_blackboard = new Dictionary<MyStringId, MyBBMemoryValue>();

        public void SaveToBlackboard(MyStringId id, MyBBMemoryValue value) => m_blackboard[id] = value;

        public bool TryGetFromBlackboard<T>(MyStringId id, out T value) where T : MyBBMemoryValue
        {
            value = m_blackboard.TryGetValue(id, out MyBBMemoryValue stored) ? stored as T : null;
            return value != null;
        }

        // A bot's blackboard announces its changed values.
        public event Action<MyStringId, MyBBMemoryValue> OnMemoryValueChanged;
    }

    public partial class MyBotMemory
    {
        public MyPerTreeBotMemory CurrentTreeBotMemory { get; } = new MyPerTreeBotMemory();
    }
}
