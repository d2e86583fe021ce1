using System.Linq;
using System.Reflection;
using Sandbox;
using Sandbox.Definitions;
using Sandbox.Game.AI;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using SpaceEngineers.Game.AI;
using VRage.Game;
using VRage.Game.AI;
using VRageMath;
using Xunit;

namespace Game.Tests
{
    /// <summary>The station bot component and the astronaut's behaviour actions, as the start loads them with the engine's bots.</summary>
    public class StationBotTests
    {
        private const string World = @"<MyObjectBuilder_World xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><Settings />
  <SectorObjects><Entity xsi:type=""MyObjectBuilder_CubeGrid""><EntityId>6001</EntityId><GridSizeEnum>Large</GridSizeEnum><IsStatic>true</IsStatic><CubeBlocks>
    <MyObjectBuilder_CubeBlock xsi:type=""MyObjectBuilder_Cockpit""><SubtypeName>Bench</SubtypeName><EntityId>6002</EntityId><Min><X>0</X><Y>0</Y><Z>0</Z></Min></MyObjectBuilder_CubeBlock>
    <MyObjectBuilder_CubeBlock xsi:type=""MyObjectBuilder_Cockpit""><SubtypeName>Bench</SubtypeName><EntityId>6003</EntityId><Min><X>2</X><Y>0</Y><Z>0</Z></Min></MyObjectBuilder_CubeBlock>
  </CubeBlocks></Entity></SectorObjects>
</MyObjectBuilder_World>";

        private MyCharacter m_player;
        private MyFaction m_faction;

        /// <summary>Loads the world as the start does; a faction's station (the grid) with its safe zone, and a player 100 m from it, join it.</summary>
        private void Load()
        {
            BlockComponentTests.LoadGame();
            MyGameHost.LoadWorldXml(World);
            MyEntities.Add(new MySafeZone { EntityId = 7001 });
            m_faction = new MyFaction { FactionId = 10 };
            m_faction.Stations.Add(new MyFactionStation { Id = 20, StationEntityId = 6001, SafeZoneEntityId = 7001 });
            MySession.Static.Factions.Factions[m_faction.FactionId] = m_faction;
            m_player = new MyCharacter { EntityId = 3001 };
            m_player.PositionComp.SetPosition(new Vector3D(100, 0, 0));
            MyEntities.Add(m_player);
            BlockComponentTests.JoinLocalPlayer(m_player);
        }

        private static MyCockpit Seat(long id) => (MyCockpit)MyEntities.GetEntityById(id);

        private static MyHumanoidBot Bot(int serial) => MyAIComponent.Static.Bots.TryGetBot<MyHumanoidBot>(serial);

        private static string Choice(MyHumanoidBot bot) =>
            bot.BotMemory.CurrentTreeBotMemory.TryGetFromBlackboard(MyAstronautActions.BB_BEHAVIOR_CHOICE, out MyBBMemoryString choice) ? choice.StringValue : null;

        [Fact]
        public void StationSeatsBotsInItsFreeSeatsWhenAPlayerArrives()
        {
            Load();

            MyGameHost.RunFrames(360);

            Assert.Equal(new[] { Bot(1).HumanoidEntity, Bot(2).HumanoidEntity }.OrderBy(c => c.EntityId), new[] { Seat(6002).Pilot, Seat(6003).Pilot }.OrderBy(c => c?.EntityId));
            Assert.Equal(new[] { "Astronaut", "Female_Astronaut" }, new[] { Bot(1).AgentDefinition.Id.SubtypeName, Bot(2).AgentDefinition.Id.SubtypeName });
            Assert.Equal("CockpitBehavior", Choice(Bot(1)));
            Assert.Contains(Bot(1).Player.Identity.IdentityId, m_faction.Members);
        }

        [Fact]
        public void BotsLeaveWhenNoPlayerIsNear()
        {
            Load();
            MyGameHost.RunFrames(360);
            MyCharacter bot = Bot(1).HumanoidEntity;

            m_player.PositionComp.SetPosition(new Vector3D(5000, 0, 0));
            MyGameHost.RunFrames(120);

            Assert.Null(Seat(6002).Pilot);
            Assert.Null(Seat(6003).Pilot);
            Assert.True(bot.Closed);
            Assert.Null(Bot(1));
        }

        [Fact]
        public void ReservedSeatIsLeftFree()
        {
            Load();
            MyAiTargetManager.Static.ReserveEntity(6003, 60000);

            MyGameHost.RunFrames(360);

            Assert.NotNull(Seat(6002).Pilot);
            Assert.Null(Seat(6003).Pilot);
            Assert.Null(Bot(2));
        }

        /// <summary>Calls the astronaut's behaviour tree action of this name, as the bot's tree does.</summary>
        private static MyBehaviorTreeState Act(MyHumanoidBot bot, string action, params object[] parameters)
        {
            MethodInfo method = typeof(MyAstronautActions).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .Single(m => m.GetCustomAttributes<MyBehaviorTreeActionAttribute>().Any(a => a.ActionName == action && a.ActionType == MyBehaviorTreeActionType.BODY));
            return (MyBehaviorTreeState)method.Invoke(bot.ActionsBase, parameters);
        }

        private static void Post(MyHumanoidBot bot, string action) => typeof(MyAstronautActions).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
            .Single(m => m.GetCustomAttributes<MyBehaviorTreeActionAttribute>().Any(a => a.ActionName == action && a.ActionType == MyBehaviorTreeActionType.POST)).Invoke(bot.ActionsBase, null);

        /// <summary>An astronaut spawned 3 m from the first seat, with no player near.</summary>
        private MyHumanoidBot SpawnAstronaut()
        {
            Load();
            m_player.PositionComp.SetPosition(new Vector3D(5000, 0, 0));
            MyDefinitionManager.Static.TryGetBotDefinition(new MyDefinitionId(typeof(VRage.Game.ObjectBuilders.AI.Bot.MyObjectBuilder_HumanoidBot), "Astronaut"), out MyBotDefinition definition);
            int serial = MyAIComponent.Static.SpawnNewBot((MyAgentDefinition)definition, new Vector3D(0, 0, 3), false, true);
            MyGameHost.RunFrames(1);
            return Bot(serial);
        }

        [Fact]
        public void ChooseBehaviorRollsByWeightSkipsTheLastChoiceWhenAskedAndFailsWithoutWeight()
        {
            MyHumanoidBot bot = SpawnAstronaut();

            Assert.Equal(MyBehaviorTreeState.SUCCESS, Act(bot, "ChooseBehavior", 0, 1, 0, false));
            Assert.Equal("BlockSearchBehavior", Choice(bot));
            Assert.Equal(MyBehaviorTreeState.SUCCESS, Act(bot, "ChooseBehavior", 1, 1, 0, true));
            Assert.Equal("CockpitBehavior", Choice(bot));
            Assert.Equal(MyBehaviorTreeState.FAILURE, Act(bot, "ChooseBehavior", 0, 0, 0, false));
        }

        [Fact]
        public void SeatJustLeftCoolsDownAndTheNextChoiceAvoidsSeats()
        {
            MyHumanoidBot bot = SpawnAstronaut();
            Seat(6003).AttachPilot(new MyCharacter());
            Act(bot, "ChooseBehavior", 1, 0, 0, false);

            Assert.Equal(MyBehaviorTreeState.SUCCESS, Act(bot, "FindCockpitWithinDistance", 10f));
            Assert.Equal(6002, ((MyAstronautLogic)bot.BotLogic).LastUsedCockpitId);
            Post(bot, "SitInSeat");
            Assert.Equal(MyBehaviorTreeState.FAILURE, Act(bot, "FindCockpitWithinDistance", 10f));

            Act(bot, "ChooseBehavior", 1, 1, 0, false);
            Assert.Equal("BlockSearchBehavior", Choice(bot));
        }
    }
}
