// Engine stand-in: the definition and blackboard of the bot a logic runs (see MyBotLogic).
using Sandbox.Definitions;

namespace Sandbox.Game.AI.Logic
{
    public partial class MyBotLogic
    {
        public MyBotDefinition BotDefinition => (Bot as MyAgentBot)?.AgentDefinition;

        public Sandbox.Game.AI.BehaviorTree.MyBotMemory BotMemory => Bot?.BotMemory;
    }
}
