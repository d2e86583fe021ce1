// Engine stand-in: the logic a bot runs with (the game's own logic classes derive from it).
using Sandbox.Definitions;
namespace Sandbox.Game.AI.Logic
{
    public partial class MyBotLogic
    {
        public MyBotLogic(IMyBot bot) => Bot = bot;

        public IMyBot Bot { get; }

        // The definition and blackboard of the bot a logic runs.
        public MyBotDefinition BotDefinition => (Bot as MyAgentBot)?.AgentDefinition;

        public Sandbox.Game.AI.BehaviorTree.MyBotMemory BotMemory => Bot?.BotMemory;
    }

    public partial class MyAgentLogic : MyBotLogic
    {
        public MyAgentLogic(IMyBot bot) : base(bot) { }
    }

    public partial class MyHumanoidBotLogic : MyAgentLogic
    {
        public MyHumanoidBotLogic(IMyBot bot) : base(bot) { }
    }
}
