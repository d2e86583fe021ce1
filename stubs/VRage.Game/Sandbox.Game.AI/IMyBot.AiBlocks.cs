// Engine stand-in: a bot's blackboard (see IMyBot).
using Sandbox.Game.AI.BehaviorTree;

namespace Sandbox.Game.AI
{
    public partial interface IMyBot
    {
        MyBotMemory BotMemory { get; }
    }
}
