// Engine stand-in: a bot's blackboard announces its changed values (see MyPerTreeBotMemory).
using System;
using VRage.Game;
using VRage.Utils;

namespace Sandbox.Game.AI.BehaviorTree
{
    public partial class MyPerTreeBotMemory
    {
        public event Action<MyStringId, MyBBMemoryValue> OnMemoryValueChanged;
    }
}
