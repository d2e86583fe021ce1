using System.Linq;
using Sandbox;
using Sandbox.Game.Entities;
using Sandbox.ModAPI.Ingame;
using SpaceEngineers.Game.Entities.Blocks;
using SpaceEngineers.Game.EntityComponents.Blocks;
using VRage.Game.Entity;
using VRageMath;
using Xunit;

namespace Game.Tests
{
    public class CombatBlockTests
    {
        private const string Definitions = @"<MyObjectBuilder_Definitions xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><Definitions>
            <Definition xsi:type=""MyObjectBuilder_OffensiveCombatBlockDefinition""><Id><TypeId>OffensiveCombatBlock</TypeId><SubtypeId>AI</SubtypeId></Id><UpdateTargetIntervalDefault>5</UpdateTargetIntervalDefault></Definition>
            <Definition xsi:type=""MyObjectBuilder_DefensiveCombatBlockDefinition""><Id><TypeId>DefensiveCombatBlock</TypeId><SubtypeId>AI</SubtypeId></Id><WaypointReachedZoneSizeMax>100</WaypointReachedZoneSizeMax></Definition>
            <Definition xsi:type=""MyObjectBuilder_SearchEnemyComponentDefinition""><Id><TypeId>SearchEnemyComponent</TypeId><SubtypeId>AI</SubtypeId></Id><SearchRadius>5000</SearchRadius></Definition>
            <Definition xsi:type=""MyObjectBuilder_OffensiveCombatCircleOrbitDefinition""><Id><TypeId>OffensiveCombatCircleOrbit</TypeId><SubtypeId>AI</SubtypeId></Id></Definition>
            <Definition xsi:type=""MyObjectBuilder_OffensiveCombatHitAndRunDefinition""><Id><TypeId>OffensiveCombatHitAndRun</TypeId><SubtypeId>AI</SubtypeId></Id></Definition>
            <Definition xsi:type=""MyObjectBuilder_OffensiveCombatInterceptDefinition""><Id><TypeId>OffensiveCombatIntercept</TypeId><SubtypeId>AI</SubtypeId></Id></Definition>
            <Definition xsi:type=""MyObjectBuilder_OffensiveCombatStayAtRangeDefinition""><Id><TypeId>OffensiveCombatStayAtRange</TypeId><SubtypeId>AI</SubtypeId></Id><UniqueSelectionId>2</UniqueSelectionId>
              <MinMinimalDistance>10</MinMinimalDistance><MaxMinimalDistance>1000</MaxMinimalDistance><MinMaximalDistance>10</MinMaximalDistance><MaxMaximalDistance>2000</MaxMaximalDistance><UpdateIntervalInFrames>10</UpdateIntervalInFrames></Definition>
            </Definitions></MyObjectBuilder_Definitions>";

        private static readonly Vector3D Enemy = new Vector3D(1000, 0, 0);

        private static string Component(string type, string body = "", string subtype = "AI") =>
            $"<ComponentData><Component xsi:type=\"MyObjectBuilder_{type}\"><SubtypeName>{subtype}</SubtypeName>{body}</Component></ComponentData>";

        private static string Block(string type, long id, long owner, string components, string body = "") =>
            $"<MyObjectBuilder_CubeBlock xsi:type=\"MyObjectBuilder_{type}\"><SubtypeName>AI</SubtypeName><EntityId>{id}</EntityId><Owner>{owner}</Owner>" +
            $"<ComponentContainer><Components>{components}</Components></ComponentContainer>{body}</MyObjectBuilder_CubeBlock>";

        private static string Grid(long id, Vector3D p, params string[] blocks) =>
            $"<Entity xsi:type=\"MyObjectBuilder_CubeGrid\"><EntityId>{id}</EntityId><PositionAndOrientation><Position><X>{p.X}</X><Y>{p.Y}</Y><Z>{p.Z}</Z></Position>" +
            "<Forward><X>0</X><Y>0</Y><Z>-1</Z></Forward><Up><X>0</X><Y>1</Y><Z>0</Z></Up></PositionAndOrientation><CubeBlocks>" + string.Concat(blocks) + "</CubeBlocks></Entity>";

        /// <summary>
        /// Our grid (7000, owner 1) at the origin: a flight movement block (7001) and the given combat block (7002, searching with the
        /// given relation filter); one grid per (position, owner) with one block each (8001, 8011, ...). Blocks sit where their grids are.
        /// </summary>
        private static T Load<T>(string type, string aiKind, string components, string body, byte relations, params (Vector3D Position, long Owner)[] others) where T : MyEntity
        {
            MyGameHost.Reset();
            MyGameHost.RegisterAssembly(typeof(MyOffensiveCombatBlock).Assembly);
            MyGameHost.LoadDefinitionsXml(Definitions);
            string common = Component("SearchEnemyComponent", $"<TargetingLockOptions>{relations}</TargetingLockOptions>") + Component("TargetLockingBlockComponent");
            string ours = Grid(7000, Vector3D.Zero,
                Block("FlightMovementBlock", 7001, 1, Component("AiBlockComponent", "", "Movement") + Component("AutopilotComponent") + Component("AiBlockPowerComponent")),
                Block(type, 7002, 1, Component("AiBlockComponent", "", aiKind) + common + components + Component("AiBlockPowerComponent"), body));
            string theirs = string.Concat(others.Select((o, i) => Grid(8000 + 10 * i, o.Position, Block("FunctionalBlock", 8001 + 10 * i, o.Owner, ""))));
            MyGameHost.LoadWorldXml($"<MyObjectBuilder_World xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><SectorObjects>{ours}{theirs}</SectorObjects></MyObjectBuilder_World>");
            foreach (MyCubeBlock block in MyEntities.GetEntities().OfType<MyCubeBlock>())
                block.WorldMatrix = block.CubeGrid.WorldMatrix;
            return (T)MyEntities.GetEntityById(7002);
        }

        private static MyOffensiveCombatBlock LoadOffensive(long pattern, byte relations, params (Vector3D, long)[] others) => LoadOffensive(pattern, relations, "", "", others);

        private static MyOffensiveCombatBlock LoadOffensive(long pattern, byte relations, string settings, string guidance, params (Vector3D, long)[] others) =>
            Load<MyOffensiveCombatBlock>("OffensiveCombatBlock", "Offensive", Component("OffensiveCombatIntercept", guidance) +
                Component("OffensiveCombatCircleOrbit", "<CircleDistance>200</CircleDistance>") + Component("OffensiveCombatHitAndRun") +
                Component("OffensiveCombatStayAtRange", "<MinimalDistance>300</MinimalDistance><MaximalDistance>600</MaximalDistance>"),
                $"<SelectedAttackPattern>{pattern}</SelectedAttackPattern>{settings}", relations, others);

        private static MyEntity Target(MyEntity block) => block.Components.Get<MySearchEnemyComponent>().FoundEnemy;

        /// <summary>
        /// J15: the offensive block picks the closest enemy, and its selected pattern sets the course: circle orbit around it at the
        /// orbit distance, stay at range halfway between the minimal and maximal distance on our side, hit and run and intercept straight at it.
        /// </summary>
        [Theory]
        [InlineData(1, 200, FlightMode.Circle)]
        [InlineData(2, 450, FlightMode.OneWay)]
        [InlineData(3, 0, FlightMode.OneWay)]
        [InlineData(4, 0, FlightMode.OneWay)]
        public void OffensiveBlockAttacksTheClosestEnemyAlongItsPattern(long pattern, double distanceFromEnemy, FlightMode mode)
        {
            var block = LoadOffensive(pattern, 1, (Enemy, 2), (new Vector3D(0, 0, 3000), 2));

            MyGameHost.RunFrames(30);

            var ai = block.CubeGrid.GridSystems.AiBlockSystem;
            Assert.Equal(8001, Target(block).EntityId);
            Assert.True(ai.CombatStateActive);
            Assert.Equal(mode, ai.MovementFlightMode);
            Assert.All(ai.MovementWaypoints, w => Assert.Equal(distanceFromEnemy, (w.Coords - Enemy).Length(), 1));
            Assert.Equal(ai.MovementWaypoints[0].Coords, ((MyFlightMovementBlock)MyEntities.GetEntityById(7001)).CurrentWaypoint.Coords);
        }

        /// <summary>J15: the defensive block set to always flee runs from its target to the far side; set never to flee, it keeps still.</summary>
        [Fact]
        public void DefensiveBlockFleesFromItsTargetOnlyWhenSetTo()
        {
            MyDefensiveCombatBlock Defensive(string trigger) => Load<MyDefensiveCombatBlock>("DefensiveCombatBlock", "Defensive", "",
                $"<FleeDistance>500</FleeDistance><FleeMode>AwayFromTarget</FleeMode><FleeTrigger>{trigger}</FleeTrigger><WaypointZoneSize>10</WaypointZoneSize>", 1, (Enemy, 2));

            var fleeing = Defensive("Always");
            MyGameHost.RunFrames(30);
            Assert.Equal(8001, Target(fleeing).EntityId);
            Assert.True(fleeing.IsFleeing);
            Assert.True(fleeing.CubeGrid.GridSystems.AiBlockSystem.MovementWaypoints.Single().Coords.X < -500);

            var staying = Defensive("Never");
            MyGameHost.RunFrames(30);
            Assert.Equal(8001, Target(staying).EntityId);
            Assert.False(staying.IsFleeing);
            Assert.Null(staying.CubeGrid.GridSystems.AiBlockSystem.MovementWaypoints);
        }

        /// <summary>Set to the largest target, the search passes a closer small grid for a farther large one.</summary>
        [Fact]
        public void LargestPriorityPicksTheBiggerGrid()
        {
            var block = LoadOffensive(4, 1, "<TargetPriority>Largest</TargetPriority>", "", (Enemy, 2), (new Vector3D(0, 0, 3000), 2));
            foreach (var (id, size) in new[] { (8000L, 10), (8010L, 100) })
                MyEntities.GetEntityById(id).PositionComp.WorldAABB = new BoundingBoxD(-Vector3D.One * size, Vector3D.One * size);

            MyGameHost.RunFrames(30);

            Assert.Equal(8011, Target(block).EntityId);
        }

        /// <summary>Intercept with prediction aims ahead of a moving target (at the point the ship can meet it); basic guidance aims at the target itself.</summary>
        [Theory]
        [InlineData("GuidanceBasic", false)]
        [InlineData("GuidancePrediction", true)]
        public void InterceptPredictionLeadsAMovingTarget(string guidance, bool leads)
        {
            var block = LoadOffensive(4, 1, "", $"<Guidance>{guidance}</Guidance>", (Enemy, 2));
            var ai = block.CubeGrid.GridSystems.AiBlockSystem;
            ai.MovementBlockMaxSpeed = 100;
            ai.MovementBlockMaxForwardAcceleration = 10000;
            block.CubeGrid.Physics.Mass = 1000;
            ((MyCubeGrid)MyEntities.GetEntityById(8000)).Physics.LinearVelocity = new Vector3(0, 0, 50);

            MyGameHost.RunFrames(30);

            Assert.Equal(leads, ai.MovementWaypoints.Single().Coords.Z > 100);
        }

        /// <summary>The search leaves our own grids alone, and neutral ones too unless neutrals are among its targets.</summary>
        [Fact]
        public void SearchTargetsNeutralGridsOnlyWhenAllowed()
        {
            (Vector3D, long)[] others = { (new Vector3D(300, 0, 0), 1), (Enemy, 0) };

            var enemiesOnly = LoadOffensive(4, 1, others);
            MyGameHost.RunFrames(30);
            Assert.Null(Target(enemiesOnly));

            var withNeutrals = LoadOffensive(4, 3, others);
            MyGameHost.RunFrames(30);
            Assert.Equal(8011, Target(withNeutrals).EntityId);
        }
    }
}