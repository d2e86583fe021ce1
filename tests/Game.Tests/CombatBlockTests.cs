using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using Sandbox.Game.Gui;
using Sandbox.Graphics.GUI;
using Sandbox.ModAPI.Ingame;
using SpaceEngineers.Game.Entities.Blocks;
using SpaceEngineers.Game.EntityComponents.Blocks;
using VRage.Game;
using VRage.Game.Entity;
using VRageMath;
using Xunit;

namespace Game.Tests
{
    public class CombatBlockTests
    {
        private static readonly Vector3D Enemy = new Vector3D(1000, 0, 0);

        private static string Component(string type, string body = "", string subtype = "AI") =>
            $"<ComponentData><Component xsi:type=\"MyObjectBuilder_{type}\"><SubtypeName>{subtype}</SubtypeName>{body}</Component></ComponentData>";

        private static string Block(string type, long id, long owner, string components, string body = "", string subtype = "AI") =>
            $"<MyObjectBuilder_CubeBlock xsi:type=\"MyObjectBuilder_{type}\"><SubtypeName>{subtype}</SubtypeName><EntityId>{id}</EntityId><Owner>{owner}</Owner>" +
            $"<ComponentContainer><Components>{components}</Components></ComponentContainer>{body}</MyObjectBuilder_CubeBlock>";

        private static string Grid(long id, Vector3D p, params string[] blocks) =>
            $"<Entity xsi:type=\"MyObjectBuilder_CubeGrid\"><EntityId>{id}</EntityId><PositionAndOrientation><Position><X>{p.X}</X><Y>{p.Y}</Y><Z>{p.Z}</Z></Position>" +
            "<Forward><X>0</X><Y>0</Y><Z>-1</Z></Forward><Up><X>0</X><Y>1</Y><Z>0</Z></Up></PositionAndOrientation><CubeBlocks>" + string.Concat(blocks) + "</CubeBlocks></Entity>";

        /// <summary>One grid per (position, owner) with one block each (grids 8000, 8010, ...; blocks 8001, 8011, ...).</summary>
        private static string Enemies(params (Vector3D Position, long Owner)[] others) =>
            string.Concat(others.Select((o, i) => Grid(8000 + 10 * i, o.Position, Block("FunctionalBlock", 8001 + 10 * i, o.Owner, ""))));

        /// <summary>
        /// Our grid (7000, owner 1) at the origin: a flight movement block (7001), the given combat block (7002, searching with the
        /// given relation filter) and our other blocks; the other grids.
        /// </summary>
        private static T Load<T>(string type, string aiKind, string components, string body, byte relations, string theirs, string ourBlocks = "", string session = "", Action<string> load = null) where T : MyEntity
        {
            BlockComponentTests.LoadGame();
            string common = Component("SearchEnemyComponent", $"<TargetingLockOptions>{relations}</TargetingLockOptions>") + Component("TargetLockingBlockComponent");
            string ours = Grid(7000, Vector3D.Zero,
                Block("FlightMovementBlock", 7001, 1, Component("AiBlockComponent", "", "Movement") + Component("AutopilotComponent") + Component("AiBlockPowerComponent")),
                Block(type, 7002, 1, Component("AiBlockComponent", "", aiKind) + common + components + Component("AiBlockPowerComponent"), body), ourBlocks);
            (load ?? MyGameHost.LoadWorldXml)($"<MyObjectBuilder_World xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">{session}<SectorObjects>{ours}{theirs}</SectorObjects></MyObjectBuilder_World>");
            return (T)MyEntities.GetEntityById(7002);
        }

        private static MyOffensiveCombatBlock LoadOffensive(long pattern, byte relations, params (Vector3D, long)[] others) => LoadOffensive(pattern, relations, "", "", Enemies(others));

        private static MyOffensiveCombatBlock LoadOffensive(long pattern, byte relations, string settings, string guidance, string theirs, string weapons = "", string ourBlocks = "", string session = "", Action<string> load = null) =>
            Load<MyOffensiveCombatBlock>("OffensiveCombatBlock", "Offensive", Component("OffensiveCombatIntercept", guidance) +
                Component("OffensiveCombatCircleOrbit", "<CircleDistance>200</CircleDistance>" + weapons) + Component("OffensiveCombatHitAndRun", weapons) +
                Component("OffensiveCombatStayAtRange", "<MinimalDistance>300</MinimalDistance><MaximalDistance>600</MaximalDistance>" + weapons),
                $"<SelectedAttackPattern>{pattern}</SelectedAttackPattern>{settings}", relations, theirs, ourBlocks, session, load);

        private static MyEntity Target(MyEntity block) => block.Components.Get<MySearchEnemyComponent>().FoundEnemy;

        /// <summary>
        /// The offensive block picks the closest enemy, and its selected pattern sets the course: circle orbit around it at the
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

        /// <summary>The defensive block set to always flee runs from its target to the far side; set never to flee, it keeps still (and drops
        /// its target once the target's grid closes); set to flee when taking damage, it runs once a block of its grid is damaged, and says so.</summary>
        [Fact]
        public void DefensiveBlockFleesFromItsTargetOnlyWhenSetTo()
        {
            MyDefensiveCombatBlock Defensive(string trigger) => Load<MyDefensiveCombatBlock>("DefensiveCombatBlock", "Defensive", "",
                $"<FleeDistance>500</FleeDistance><FleeMode>AwayFromTarget</FleeMode><FleeTrigger>{trigger}</FleeTrigger><WaypointZoneSize>10</WaypointZoneSize>", 1, Enemies((Enemy, 2)));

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
            MyEntities.GetEntityById(8000).Close();
            Assert.Null(Target(staying));

            var hurt = Defensive("WhenTakingDamage");
            var fleeingChanges = new List<bool>();
            hurt.IsFleeingChanged += (_, isFleeing) => fleeingChanges.Add(isFleeing);
            MyGameHost.RunFrames(30);
            Assert.False(hurt.IsFleeing);
            hurt.SlimBlock.DoDamage(10, VRage.Utils.MyStringHash.GetOrCompute("Bullet"), true, null, 8001);
            Assert.True(hurt.IsFleeing);
            Assert.Equal(new[] { true }, fleeingChanges);
        }

        /// <summary>
        /// With the shipped definitions: the flight block (800 integrity, critical at half) damaged below half stops working and its autopilot,
        /// and stays damaged and not working after the start saves (with its target) and runs the world again; when the target (a terminal block, 1000 integrity) is destroyed it leaves its
        /// grid and the combat block picks the other enemy; repaired, the flight block steers again.
        /// </summary>
        [Fact]
        public void DamagedBlocksStopAndDestroyedOnesLeaveTheirGrid()
        {
            var bullet = VRage.Utils.MyStringHash.GetOrCompute("Bullet");
            var block = LoadOffensive(4, 1, "", "", Grid(8000, Enemy, Block("TerminalBlock", 8001, 2, "", subtype: "LargeBlockTerminal")) +
                Grid(8010, new Vector3D(0, 0, 3000), Block("FunctionalBlock", 8011, 2, "")));
            MyFlightMovementBlock Flight() => (MyFlightMovementBlock)MyEntities.GetEntityById(7001);
            MyGameHost.RunFrames(30);
            Assert.Equal(8001, Target(block).EntityId);
            Assert.True(Flight().IsAutopilotEnabled);

            Flight().SlimBlock.DoDamage(300, bullet, true);
            Assert.True(Flight().IsWorking);
            Flight().SlimBlock.DoDamage(200, bullet, true);
            Assert.False(Flight().IsWorking || Flight().IsAutopilotEnabled);

            string dir = System.IO.Directory.CreateTempSubdirectory().FullName, world = System.IO.Path.Combine(dir, "World.xml");
            MyGameHost.SaveWorld(world);
            Assert.Contains("<TargetEntityId>8001</TargetEntityId>", System.IO.File.ReadAllText(world));
            MyGameHost.Reset();
            Assert.Equal(0, SpaceEngineers.Start.Program.Main(new[] { world, "30", world }));
            block = (MyOffensiveCombatBlock)MyEntities.GetEntityById(7002);
            Assert.Equal(0.375f, Flight().SlimBlock.ComponentStack.IntegrityRatio, 3);
            Assert.False(Flight().IsFunctional || Flight().IsWorking);

            var target = (MyCubeBlock)Target(block);
            target.SlimBlock.DoDamage(1000, bullet, true);
            Assert.True(target.Closed);
            Assert.Empty(target.CubeGrid.CubeBlocks);
            MyGameHost.RunFrames(30);
            Assert.Equal(8011, Target(block).EntityId);

            Flight().SlimBlock.SetIntegrity_Server(800, 800, Sandbox.Game.Entities.Cube.MyIntegrityChangeEnum.Repair, 0);
            MyGameHost.RunFrames(30);
            Assert.True(Flight().IsWorking && Flight().IsAutopilotEnabled);
        }

        /// <summary>When the offensive block's target grid closes, the search it forces at once picks the next enemy (or none), never the closing grid.</summary>
        [Fact]
        public void OffensiveBlockWhoseTargetClosesPicksAnotherOrNone()
        {
            var block = LoadOffensive(4, 1, (Enemy, 2), (new Vector3D(0, 0, 3000), 2));
            MyGameHost.RunFrames(30);
            Assert.Equal(8001, Target(block).EntityId);

            MyEntities.GetEntityById(8000).Close();
            MyGameHost.RunFrames(30);
            Assert.Equal(8011, Target(block).EntityId);
            Assert.All(block.CubeGrid.GridSystems.AiBlockSystem.MovementWaypoints, w => Assert.Equal(3000, w.Coords.Z, 1));

            MyEntities.GetEntityById(8010).Close();
            MyGameHost.RunFrames(30);
            Assert.Null(Target(block));
        }

        /// <summary>
        /// An event controller (7004) watching the offensive block's distance to its locked target (1000 m by default) runs slot 0 once
        /// the host moves the target beyond it and slot 1 once it moves the target back within it; its actions switch our block 7005.
        /// </summary>
        [Fact]
        public void DistanceEventFollowsTheLockedTargetAsTheHostMovesIt()
        {
            string Slot(int index, string action) => $"<Slot><Index>{index}</Index><Data xsi:type=\"MyObjectBuilder_ToolbarItemTerminalBlock\"><BlockEntityId>7005</BlockEntityId><_Action>{action}</_Action></Data></Slot>";
            string controller = Block("EventControllerBlock", 7004, 1, "", $"<Toolbar><Slots>{Slot(0, "OnOff_Off")}{Slot(1, "OnOff_On")}</Slots></Toolbar>" +
                "<SelectedBlocks><long>7002</long></SelectedBlocks><SelectedEvent>9</SelectedEvent>", "EventControllerBlock");
            var block = LoadOffensive(4, 1, "", "", Enemies((new Vector3D(800, 0, 0), 2)), ourBlocks: controller + Block("FunctionalBlock", 7005, 1, ""));
            var slots = new List<int>();
            ((MyEventControllerBlock)MyEntities.GetEntityById(7004)).ActionTriggered += slots.Add;
            MyGameHost.RunFrames(30);
            Assert.Equal(8001, Target(block).EntityId);
            var target = MyEntities.GetEntityById(8000);

            target.PositionComp.SetPosition(new Vector3D(1500, 0, 0));
            MyGameHost.RunFrames(10);
            Assert.Equal(new[] { 0 }, slots);
            Assert.False(((Sandbox.Game.Entities.Cube.MyFunctionalBlock)MyEntities.GetEntityById(7005)).Enabled);
            target.PositionComp.SetPosition(new Vector3D(900, 0, 0));
            MyGameHost.RunFrames(10);
            Assert.Equal(new[] { 0, 1 }, slots);
        }

        /// <summary>Between an enemy grid of one block and one of six as far away, the search picks the larger under Largest and the smaller under Smallest.</summary>
        [Theory]
        [InlineData("Largest", 8010)]
        [InlineData("Smallest", 8000)]
        public void SizePriorityPicksByTheGridsBlocks(string priority, long expected)
        {
            string six = string.Concat(Enumerable.Range(1, 6).Select(x => Block("FunctionalBlock", 8010 + x, 2, "", $"<Min><X>{x}</X><Y>0</Y><Z>0</Z></Min>")));
            var block = LoadOffensive(4, 1, $"<TargetPriority>{priority}</TargetPriority>", "",
                Grid(8000, Enemy, Block("FunctionalBlock", 8001, 2, "")) + Grid(8010, -Enemy, six));

            MyGameHost.RunFrames(30);

            Assert.Equal(expected, ((MyCubeBlock)Target(block)).CubeGrid.EntityId);
        }

        private static readonly Vector3D InRange = new Vector3D(500, 0, 0);

        /// <summary>Our plain gun (7003) of the subtype the shipped ammo is defined for, facing the given way on our grid.</summary>
        private static string Gun(string forward) => Block("SmallGatlingGun", 7003, 1, "", $"<BlockOrientation Forward=\"{forward}\" Up=\"Up\" />", "SmallGatlingGun");

        /// <summary>Runs frames while the target grid (8000) moves 1 m a frame (the stand-in flies no ship; a moving target makes the patterns think again).</summary>
        private static void RunWhileTheTargetMoves(int frames)
        {
            var target = MyEntities.GetEntityById(8000);
            for (int i = 0; i < frames; i++)
            {
                target.PositionComp.SetPosition(target.PositionComp.GetPosition() + new Vector3D(0, 0, 1));
                MyGameHost.RunFrames(1);
            }
        }

        private static int Shots() => ((Sandbox.Game.Weapons.MySmallGatlingGun)MyEntities.GetEntityById(7003)).ShotsFired;

        /// <summary>
        /// Hit and run, circle orbit and stay at range fire the selected gun while it faces the target, and not while it faces away;
        /// circle orbit and stay at range learn where to aim only through the autopilot's look-at hook.
        /// </summary>
        [Theory]
        [InlineData(3, "Right", true)]
        [InlineData(3, "Left", false)]
        [InlineData(1, "Right", true)]
        [InlineData(1, "Left", false)]
        [InlineData(2, "Right", true)]
        [InlineData(2, "Left", false)]
        public void PatternsFireTheirGunWhenItFacesTheTarget(long pattern, string gunForward, bool fires)
        {
            var block = LoadOffensive(pattern, 1, "", "", Enemies((InRange, 2)), "<SelectedWeapons><long>7003</long></SelectedWeapons>", Gun(gunForward));

            RunWhileTheTargetMoves(30);

            Assert.Equal(8001, Target(block).EntityId);
            Assert.Equal(fires, Shots() > 0);
        }

        /// <summary>
        /// In the block's terminal a user picks the gun in hit and run's weapon list and presses Add, and the pattern fires it;
        /// the break-off distance set by its slider beyond the target makes hit and run break off, retreat and stop firing. A gun picked
        /// twice over (bound on Add, bound again when the selection syncs) is let go once the pattern's block is gone.
        /// </summary>
        [Fact]
        public void TerminalPicksThePatternsGunAndSetsItsBreakOffDistance()
        {
            var block = LoadOffensive(3, 1, "", "", Enemies((InRange, 2)), ourBlocks: Gun("Right"));
            MyGameHost.RunFrames(1);
            var controls = MyTerminalControlFactory.GetControls(typeof(MyOffensiveCombatBlock));
            T Control<T>(string id) where T : ITerminalControl => controls.OfType<T>().Single(c => c.Id == "OffensiveCombatHitAndRun_" + id);
            var weapons = Control<MyTerminalControlListbox<MyOffensiveCombatBlock>>("SelectedWeapons");
            var items = new List<MyGuiControlListbox.Item>();

            weapons.ListContent(block, items, new List<MyGuiControlListbox.Item>(), new List<MyGuiControlListbox.Item>());
            weapons.ItemSelected(block, items.Where(i => (long)i.UserData == 7003).ToList());
            Control<MyTerminalControlButton<MyOffensiveCombatBlock>>("AddSelectedTool").Action(block);
            RunWhileTheTargetMoves(30);

            Assert.True(Shots() > 0);

            Control<MyTerminalControlSlider<MyOffensiveCombatBlock>>("BreakOffDistance").Setter(block, 1000);
            RunWhileTheTargetMoves(30);
            int shots = Shots();
            RunWhileTheTargetMoves(30);

            Assert.Equal(shots, Shots());
            Assert.True((block.CubeGrid.GridSystems.AiBlockSystem.MovementWaypoints.Single().Coords - MyEntities.GetEntityById(8000).PositionComp.GetPosition()).Length() > 1000);

            // The ship closes, the combat block before its gun: the pattern, gone with its block, no longer acts on the gun's closing.
            block.CubeGrid.Close();
        }

        /// <summary>Intercept with prediction aims ahead of a moving target (at the point the ship can meet it); basic guidance aims at the target itself.</summary>
        [Theory]
        [InlineData("GuidanceBasic", false)]
        [InlineData("GuidancePrediction", true)]
        public void InterceptPredictionLeadsAMovingTarget(string guidance, bool leads)
        {
            var block = LoadOffensive(4, 1, "", $"<Guidance>{guidance}</Guidance>", Enemies((Enemy, 2)));
            var ai = block.CubeGrid.GridSystems.AiBlockSystem;
            var flight = (MyFlightMovementBlock)MyEntities.GetEntityById(7001);
            flight.SpeedLimit = 100;
            flight.Components.Get<Sandbox.Game.EntityComponents.MyAutopilotComponent>().MaxForwardAcceleration = 10000;
            block.CubeGrid.Physics.Mass = 1000;
            ((MyCubeGrid)MyEntities.GetEntityById(8000)).Physics.LinearVelocity = new Vector3(0, 0, 50);

            MyGameHost.RunFrames(30);

            Assert.Equal(leads, ai.MovementWaypoints.Single().Coords.Z > 100);
        }

        /// <summary>
        /// The host moving our grid onto its waypoint: the autopilot mission's course moves on to its next waypoint; hit and run, at its
        /// attack point short of a static target (still outside the break-off distance), turns to run through and retreats; in a planet's
        /// gravity, with no retreat point above the ground (the target deep below the surface), it still retreats away from the target.
        /// </summary>
        [Fact]
        public void ReachingTheWaypointAdvancesTheCourseAndTurnsHitAndRunAway()
        {
            BlockComponentTests.LoadGame();
            string waypoints = string.Concat(new[] { ("First", 100), ("Second", 200) }.Select(w =>
                $"<MyObjectBuilder_AutopilotWaypoint><Coords><X>{w.Item2}</X><Y>0</Y><Z>0</Z></Coords><Name>{w.Item1}</Name></MyObjectBuilder_AutopilotWaypoint>"));
            MyGameHost.LoadWorldXml("<MyObjectBuilder_World xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><SectorObjects>" + Grid(7000, Vector3D.Zero,
                Block("FlightMovementBlock", 7001, 1, Component("AiBlockComponent", "", "Movement") + Component("AutopilotComponent") + Component("AiBlockPowerComponent")),
                Block("BasicMissionBlock", 7002, 1, Component("AiBlockComponent", "", "Basic") + Component("BasicMissionAutopilot", $"<Mode>2</Mode><Waypoints>{waypoints}</Waypoints>") +
                    Component("AiBlockPowerComponent"), "<SelectedMission>1</SelectedMission>")) + "</SectorObjects></MyObjectBuilder_World>");
            var flight = (MyFlightMovementBlock)MyEntities.GetEntityById(7001);
            var reached = new List<string>();
            flight.OnWaypointReached += (_, waypoint) => reached.Add(waypoint.Name);
            MyGameHost.RunFrames(10);
            Assert.Equal("First", flight.CurrentWaypoint.Name);

            flight.CubeGrid.PositionComp.SetPosition(new Vector3D(100, 0, 0));
            MyGameHost.RunFrames(10);

            Assert.Equal("Second", flight.CurrentWaypoint.Name);
            Assert.Equal(new[] { "First" }, reached);

            var block = LoadOffensive(3, 1, "", "", Grid(8000, Enemy, Block("FunctionalBlock", 8001, 2, "")).Replace("<CubeBlocks>", "<IsStatic>true</IsStatic><CubeBlocks>"));
            var hitAndRun = block.Components.Get<MyOffensiveCombatHitAndRun>();
            MyGameHost.RunFrames(30);
            Vector3D attackPoint = block.CubeGrid.GridSystems.AiBlockSystem.MovementWaypoints.Single().Coords;
            Assert.InRange(Enemy.X - attackPoint.X, 250, 260);
            Assert.True(hitAndRun.IsMovingToTarget);

            block.CubeGrid.PositionComp.SetPosition(attackPoint - new Vector3D(10, 0, 0));
            MyGameHost.RunFrames(1);

            Assert.True(hitAndRun.IsMovingAwayFromTarget);

            block = LoadOffensive(3, 1, "", "", Grid(8000, Enemy, Block("FunctionalBlock", 8001, 2, "")).Replace("<CubeBlocks>", "<IsStatic>true</IsStatic><CubeBlocks>"));
            var planet = new MyPlanet { EntityId = 9001 };
            planet.Provider.Shape.Radius = 60000;
            planet.Components.Add(new Sandbox.Game.Entities.Planet.MyGravityProviderComponent { GravityLimit = 100000 });
            planet.PositionComp.SetPosition(Enemy - new Vector3D(0, 10, 0));
            MyEntities.Add(planet);
            block.CubeGrid.PositionComp.SetPosition(Enemy - new Vector3D(50, 0, 0));
            MyGameHost.RunFrames(30);

            Assert.True(block.Components.Get<MyOffensiveCombatHitAndRun>().IsMovingAwayFromTarget);
            Assert.True(block.CubeGrid.GridSystems.AiBlockSystem.MovementWaypoints.Single().Coords.X < Enemy.X - 50);
        }

        /// <summary>
        /// The search reads its owner's faction: with neutrals among its targets it still leaves a faction mate's grid (owner 3) and an
        /// allied faction's (owner 4) alone, and attacks the farther grid of an enemy faction (owner 2).
        /// </summary>
        [Fact]
        public void SearchSparesFactionMatesAndAlliesAndAttacksAnEnemyFaction()
        {
            var block = LoadOffensive(4, 3, (new Vector3D(300, 0, 0), 3), (new Vector3D(600, 0, 0), 4), (Enemy, 2));
            MyFactionCollection factions = MySession.Static.Factions;
            factions.Factions[1] = new MyFaction { FactionId = 1, Members = { 1, 3 } };
            factions.Factions[2] = new MyFaction { FactionId = 2, Members = { 4 } };
            factions.Factions[3] = new MyFaction { FactionId = 3, Members = { 2 } };
            factions.SetRelation(1, 2, MyRelationsBetweenFactions.Friends);
            factions.SetRelation(1, 3, MyRelationsBetweenFactions.Enemies);

            MyGameHost.RunFrames(30);

            Assert.Equal(8021, Target(block).EntityId);
        }

        /// <summary>
        /// A player's character stands by a reactor (grid 2001) until its radiation kills it: it dies once, our offensive block (7002, which
        /// may target characters) lets it go, and our other grid's follow-player mission (7102) stops following it.
        /// </summary>
        [Fact]
        public void CharacterKilledByRadiationIsDroppedAsTargetAndAsFollowedPlayer()
        {
            string follower = Grid(7100, Enemy + new Vector3D(0, 0, 200), Block("FlightMovementBlock", 7101, 1, Component("AiBlockComponent", "", "Movement") + Component("AutopilotComponent")),
                Block("BasicMissionBlock", 7102, 1, Component("AiBlockComponent", "", "Basic") + Component("BasicMissionFollowPlayer"), "<SelectedMission>3</SelectedMission>"));
            string reactor = Grid(2001, Enemy, Block("Reactor", 2002, 0, "", "", "LargeBlockReactor"));
            MyCharacter character = null;
            var block = LoadOffensive(4, 1, "<CanTargetCharacters>true</CanTargetCharacters>", "", follower + reactor, session: "<Settings><EnableRadiation>true</EnableRadiation></Settings><SessionComponents>" +
                "<Component xsi:type=\"MyObjectBuilder_HazardExposureComponent\"><Definition><TypeId>HazardExposureComponent</TypeId><SubtypeId>Default</SubtypeId></Definition></Component></SessionComponents>",
                load: world => character = HazardTests.Load(Enemy + new Vector3D(0, 0, 5), world: world));
            int deaths = 0;
            character.CharacterDied += _ => deaths++;
            MyGameHost.RunFrames(1);
            ((Sandbox.ModAPI.IMyBasicMissionFollowPlayer)MyEntities.GetEntityById(7102).Components.Get<MyBasicMissionFollowPlayer>()).FollowPlayer(character.GetPlayerIdentityId());

            MyGameHost.RunFrames(30);
            Assert.Same(character, Target(block));
            Assert.Contains("<IsFollowing>true</IsFollowing>", MyGameHost.SaveWorldXml());

            for (int frame = 0; frame < 4000 && !character.IsDead; frame++)
                MyGameHost.RunFrames(1);
            MyGameHost.RunFrames(300);

            Assert.True(character.IsDead);
            Assert.Equal(1, deaths);
            Assert.Null(Target(block));
            Assert.Contains("<IsFollowing>false</IsFollowing>", MyGameHost.SaveWorldXml());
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