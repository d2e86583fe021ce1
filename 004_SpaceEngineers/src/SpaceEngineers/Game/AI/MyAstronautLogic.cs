using Sandbox.Game.AI;
using Sandbox.Game.AI.Logic;

namespace SpaceEngineers.Game.AI
{
    /// <summary>
    /// The astronaut bot's logic. It remembers what the bot used last, so that MyAstronautActions
    /// picks another cockpit, block or player when one is free.
    /// </summary>
    public class MyAstronautLogic : MyHumanoidBotLogic
    {
        public long LastUsedCockpitId { get; set; }
        public long LastUsedBlockId { get; set; }
        public long LastGreetedPlayerId { get; set; }

        public MyAstronautLogic(MyAgentBot bot)
            : base(bot)
        {
        }
    }
}
