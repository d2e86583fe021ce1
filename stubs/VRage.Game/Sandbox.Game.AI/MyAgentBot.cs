// Engine stand-in: a bot: its player and character, logic, actions, blackboard and navigation (bots do not move here).
using Sandbox.Definitions;
using Sandbox.Game.AI.Actions;
using Sandbox.Game.AI.BehaviorTree;
using Sandbox.Game.AI.Logic;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.World;
using VRageMath;

namespace Sandbox.Game.AI
{
    public partial interface IMyBot
    {
    }

    public partial class MyAgentBot : IMyBot
    {
        public MyAgentBot(MyPlayer player, MyBotDefinition botDefinition)
        {
            Player = player;
            AgentDefinition = botDefinition as MyAgentDefinition;
        }

        public MyPlayer Player { get; }

        public MyCharacter AgentEntity => Player.Character;

        public MyAgentDefinition AgentDefinition { get; }

        public MyBotLogic BotLogic { get; set; }

        public MyBotActionsBase ActionsBase { get; set; }

        public MyBotMemory BotMemory { get; } = new MyBotMemory();

        public MyBotNavigation Navigation { get; } = new MyBotNavigation();

        public bool UpdatesSuspended { get; set; }
    }

    public partial class MyHumanoidBot : MyAgentBot
    {
        public MyHumanoidBot(MyPlayer player, MyBotDefinition botDefinition) : base(player, botDefinition) { }

        public MyCharacter HumanoidEntity => AgentEntity;

        public MyHumanoidBotDefinition HumanoidDefinition => AgentDefinition as MyHumanoidBotDefinition;
    }

    public partial class MyBotNavigation
    {
        public bool Navigating { get; private set; }

        public bool Stuck { get; private set; }

        public Vector3D TargetPoint { get; private set; }

        public MatrixD PositionAndOrientation { get; private set; } = MatrixD.Identity;

        public void AimWithMovement() { }

        public void StopImmediate(bool forceUpdate = false) { }

        public void StopAiming() { }
    }
}
