// Engine stand-in: the bases of a bot's actions classes: the bot and what it aims at.
namespace Sandbox.Game.AI.Actions
{
    public abstract partial class MyBotActionsBase
    {
    }

    public abstract partial class MyAgentActions : MyBotActionsBase
    {
        protected MyAgentActions(MyAgentBot bot)
        {
        }

        protected MyAiTargetBase AiTargetBase { get; } = new MyAiTargetBase();
    }

    public abstract partial class MyHumanoidBotActions : MyAgentActions
    {
        protected MyHumanoidBotActions(MyHumanoidBot bot) : base(bot) => Bot = bot;

        protected MyHumanoidBot Bot { get; }
    }
}
