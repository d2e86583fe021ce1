using System.Linq;
using Sandbox;
using Sandbox.Game.Entities;
using SpaceEngineers.Game.Entities.Blocks;
using SpaceEngineers.Game.EntityComponents.Blocks;
using VRageMath;
using Xunit;
using static Game.Tests.BlockComponentTests;

namespace Game.Tests
{
    public class AiBlockTests
    {
        private const string Definitions = @"<MyObjectBuilder_Definitions xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><Definitions>
            <Definition xsi:type=""MyObjectBuilder_BasicMissionAutopilotDefinition""><Id><TypeId>BasicMissionAutopilot</TypeId><SubtypeId>AI</SubtypeId></Id><UniqueSelectionId>1</UniqueSelectionId></Definition>
            <Definition xsi:type=""MyObjectBuilder_BasicMissionFollowHomeDefinition""><Id><TypeId>BasicMissionFollowHome</TypeId><SubtypeId>AI</SubtypeId></Id><UniqueSelectionId>2</UniqueSelectionId>
              <DefaultMinRange>100</DefaultMinRange><DefaultMaxRange>500</DefaultMaxRange></Definition>
            <Definition xsi:type=""MyObjectBuilder_BasicMissionFollowPlayerDefinition""><Id><TypeId>BasicMissionFollowPlayer</TypeId><SubtypeId>AI</SubtypeId></Id><UniqueSelectionId>3</UniqueSelectionId><MaxFollowDistance>500</MaxFollowDistance></Definition>
            <Definition xsi:type=""MyObjectBuilder_AiBlockPowerComponentDefinition""><Id><TypeId>AiBlockPowerComponent</TypeId><SubtypeId>AI</SubtypeId></Id><RequiredPowerInput>0.01</RequiredPowerInput><ResourceSinkGroup>Utility</ResourceSinkGroup></Definition>
            <Definition xsi:type=""MyObjectBuilder_PathRecorderComponentDefinition""><Id><TypeId>PathRecorderComponent</TypeId><SubtypeId>AI</SubtypeId></Id>
              <MaxRecordTime>600</MaxRecordTime><MaxUpdateBetweenRecords>10</MaxUpdateBetweenRecords><MinUpdateBetweenRecords>1</MinUpdateBetweenRecords><MaxDistanceBetweenRecords>100</MaxDistanceBetweenRecords><MinDistanceBetweenRecords>10</MinDistanceBetweenRecords></Definition>
            </Definitions></MyObjectBuilder_Definitions>";

        private static string Block(string type, long id, int x, params string[] components) =>
            $"<MyObjectBuilder_CubeBlock xsi:type=\"MyObjectBuilder_{type}\"><EntityId>{id}</EntityId><Min><X>{x}</X><Y>0</Y><Z>0</Z></Min>" +
            $"<ComponentContainer><Components>{string.Concat(components)}{Component("AiBlockPowerComponent", "AI")}</Components></ComponentContainer></MyObjectBuilder_CubeBlock>";

        private static string Waypoint(double x, string name) =>
            $"<MyObjectBuilder_AutopilotWaypoint><Coords><X>{x}</X><Y>0</Y><Z>0</Z></Coords><Name>{name}</Name></MyObjectBuilder_AutopilotWaypoint>";

        /// <summary>A grid (7000) holding a flight movement block (7001) and the given blocks.</summary>
        private static MyFlightMovementBlock Load(params string[] blocks)
        {
            MyGameHost.Reset();
            MyGameHost.RegisterAssembly(typeof(MyBasicMissionBlock).Assembly);
            MyGameHost.LoadDefinitionsXml(Definitions);
            return LoadWorld(blocks);
        }

        private static MyFlightMovementBlock LoadWorld(params string[] blocks)
        {
            MyGameHost.LoadWorldXml("<MyObjectBuilder_World xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><SectorObjects><Entity xsi:type=\"MyObjectBuilder_CubeGrid\"><EntityId>7000</EntityId><CubeBlocks>" +
                Block("FlightMovementBlock", 7001, 0, Component("AiBlockComponent", "Movement"), Component("AutopilotComponent", "AI")) + string.Concat(blocks) +
                "</CubeBlocks></Entity></SectorObjects></MyObjectBuilder_World>");
            return (MyFlightMovementBlock)MyEntities.GetEntityById(7001);
        }

        private static string MissionBlock(long selectedMission, string aiType = "Basic") =>
            Block("BasicMissionBlock", 7002, 1, Component("AiBlockComponent", aiType),
                Component("BasicMissionAutopilot", "AI", "<Mode>2</Mode><Waypoints>" + Waypoint(100, "First") + Waypoint(200, "Second") + "</Waypoints>"),
                Component("BasicMissionFollowHome", "AI", "<MinRange>100</MinRange><MaxRange>500</MaxRange>")).Replace("</ComponentContainer>", $"</ComponentContainer><SelectedMission>{selectedMission}</SelectedMission>");

        /// <summary>The selected autopilot mission hands its waypoints to the flight movement block, which steers for the first one.</summary>
        [Fact]
        public void SelectedAutopilotMissionSetsTheFlightBlocksCourse()
        {
            MyFlightMovementBlock flight = Load(MissionBlock(1));

            MyGameHost.RunFrames(1);

            var mission = (MyBasicMissionBlock)MyEntities.GetEntityById(7002);
            Assert.True(mission.TryGetSelectedMission(out var selected));
            Assert.IsType<MyBasicMissionAutopilot>(selected);
            Assert.Equal(new[] { "First", "Second" }, flight.CubeGrid.GridSystems.AiBlockSystem.MovementWaypoints.Select(w => w.Name));
            Assert.Equal(new Vector3D(100, 0, 0), flight.CurrentWaypoint.Coords);
            Assert.True(flight.IsAutopilotEnabled);
        }

        /// <summary>The shipped AI ship's path recorder records where its grid is, and follows when the grid is moved.</summary>
        [Fact]
        public void PathRecorderRecordsWhereItsGridIs()
        {
            LoadGame();
            MyGameHost.LoadWorld(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Data", "World.xml"));
            var recorder = (MyPathRecorderBlock)MyEntities.GetEntityById(9003);

            MyGameHost.RunFrames(100);
            Assert.InRange(Vector3D.Distance(recorder.PathRecorderComponent.RecordedPositions.Last(), new Vector3D(0, 500, 0)), 0, 10);

            recorder.CubeGrid.PositionComp.SetPosition(new Vector3D(2000, 500, 0));
            MyGameHost.RunFrames(100);
            Assert.InRange(Vector3D.Distance(recorder.PathRecorderComponent.RecordedPositions.Last(), new Vector3D(2000, 500, 0)), 0, 10);
        }

        /// <summary>The shipped AI ship's path recorder records nothing while its grid has no power, and records again once the power returns.</summary>
        [Fact]
        public void PathRecorderRecordsOnlyWhilePowered()
        {
            LoadGame();
            MyGameHost.LoadWorld(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Data", "World.xml"));
            var recorder = (MyPathRecorderBlock)MyEntities.GetEntityById(9003);

            recorder.CubeGrid.GridSystems.ResourceDistributor.ResourceState = Sandbox.Game.EntityComponents.MyResourceStateEnum.NoPower;
            MyGameHost.RunFrames(300);
            Assert.Empty(recorder.PathRecorderComponent.RecordedPositions);

            recorder.CubeGrid.GridSystems.ResourceDistributor.ResourceState = Sandbox.Game.EntityComponents.MyResourceStateEnum.Ok;
            MyGameHost.RunFrames(100);
            Assert.Single(recorder.PathRecorderComponent.RecordedPositions);
        }

        /// <summary>The selected follow-home mission sends the flight block home to the GPS point it is given.</summary>
        [Fact]
        public void FollowHomeMissionSteersForItsHome()
        {
            MyFlightMovementBlock flight = Load(MissionBlock(2));
            MyGameHost.RunFrames(1);
            var home = MyEntities.GetEntityById(7002).Components.Get<MyBasicMissionFollowHome>();

            home.GoHome(new Sandbox.Game.Screens.Helpers.MyGps { Name = "Base", Coords = new Vector3D(0, 0, 2000) });
            MyGameHost.RunFrames(30);

            Assert.Equal("Home", flight.CurrentWaypoint.Name);
            Assert.InRange(flight.CurrentWaypoint.Coords.Z, 1999, 2001);
        }

        /// <summary>Given a beacon of the world (on a station 3 km away), the follow-home mission steers for the beacon, and for a GPS point given after it.</summary>
        [Fact]
        public void FollowHomeMissionSteersForABeaconOfTheWorld()
        {
            MyFlightMovementBlock flight = Load(MissionBlock(2));
            var station = new VRage.Game.MyObjectBuilder_CubeGrid { EntityId = 7100, PositionAndOrientation = new VRage.MyPositionAndOrientation(MatrixD.CreateTranslation(new Vector3D(0, 0, -3000))) };
            var beacon = (VRage.Game.MyObjectBuilder_Beacon)VRage.ObjectBuilders.MyObjectBuilderSerializer.CreateNewObject(typeof(VRage.Game.MyObjectBuilder_Beacon));
            beacon.EntityId = 7101;
            station.CubeBlocks.Add(beacon);
            MyEntities.CreateFromObjectBuilderAndAdd(station, false);
            MyGameHost.RunFrames(1);

            MyEntities.GetEntityById(7002).Components.Get<MyBasicMissionFollowHome>().GoHome(7101);
            MyGameHost.RunFrames(30);

            Assert.Equal("Home", flight.CurrentWaypoint.Name);
            Assert.InRange(flight.CurrentWaypoint.Coords.Z, -3001, -2999);

            MyEntities.GetEntityById(7002).Components.Get<MyBasicMissionFollowHome>().GoHome(new Sandbox.Game.Screens.Helpers.MyGps { Name = "Base", Coords = new Vector3D(0, 0, 2000) });
            MyGameHost.RunFrames(30);
            Assert.InRange(flight.CurrentWaypoint.Coords.Z, 1999, 2001);
        }

        /// <summary>
        /// Home on a planet's surface (radius 60 km, in its gravity): with the shipped definitions the follow-home mission settles between its
        /// ranges from home, lifted to the minimal height above the surface that the player set on the flight block (which gives it, and its
        /// speed limit, to the grid's AI), rather than at home itself.
        /// </summary>
        [Fact]
        public void FollowHomeInAPlanetsGravitySettlesAboveTheSurfaceNearHome()
        {
            LoadGame();
            MyFlightMovementBlock flight = LoadWorld(MissionBlock(2));
            var planet = new MyPlanet { EntityId = 2001 };
            planet.Provider.Shape.Radius = 60000;
            planet.Components.Add(new Sandbox.Game.Entities.Planet.MyGravityProviderComponent { GravityLimit = 100000 });
            planet.PositionComp.SetPosition(new Vector3D(0, -61000, 0));
            MyEntities.Add(planet);
            flight.MinimalAltitude = 50;
            flight.SpeedLimit = 80;
            MyGameHost.RunFrames(1);
            var ai = flight.CubeGrid.GridSystems.AiBlockSystem;
            Assert.Equal((50f, 80f), (ai.MovementBlockMinHeightAboveTerrain, ai.MovementBlockMaxSpeed));
            var home = new Vector3D(0, -1000, 2000);

            MyEntities.GetEntityById(7002).Components.Get<MyBasicMissionFollowHome>().GoHome(new Sandbox.Game.Screens.Helpers.MyGps { Name = "Base", Coords = home });
            MyGameHost.RunFrames(30);

            Assert.Equal("Home", flight.CurrentWaypoint.Name);
            Assert.InRange(Vector3D.Distance(flight.CurrentWaypoint.Coords, home), 100, 500);
            Assert.InRange(planet.GetHeightFromSurface(flight.CurrentWaypoint.Coords), 49.9, 500);
        }

        /// <summary>The selected follow-player mission steers for a point the follow distance short of the player.</summary>
        [Fact]
        public void FollowPlayerMissionStaysTheFollowDistanceFromThePlayer()
        {
            MyFlightMovementBlock flight = Load(MissionBlock(3).Replace("</Components>", Component("BasicMissionFollowPlayer", "AI", "<FollowDistance>50</FollowDistance>") + "</Components>"));
            MyGameHost.RunFrames(1);
            var players = Sandbox.Game.World.MySession.Static.Players;
            var identity = players.CreateNewIdentity("Pilot", 42);
            var character = new Sandbox.Game.Entities.Character.MyCharacter { EntityId = 43 };
            character.WorldMatrix = MatrixD.CreateTranslation(new Vector3D(300, 0, 0));
            identity.ChangeCharacter(character);
            players.CreateNewPlayer(identity, new Sandbox.Game.World.MyPlayer.PlayerId(1));

            ((Sandbox.ModAPI.IMyBasicMissionFollowPlayer)MyEntities.GetEntityById(7002).Components.Get<MyBasicMissionFollowPlayer>()).FollowPlayer(42);
            MyGameHost.RunFrames(30);

            Assert.Equal(new Vector3D(250, 0, 0), flight.CurrentWaypoint.Coords);
        }

        /// <summary>An AI block asks for its full power only while its AI is on, and for an idle trickle otherwise.</summary>
        [Fact]
        public void AiBlockDrawsFullPowerOnlyWhileActivated()
        {
            Load(MissionBlock(1));
            var mission = (MyBasicMissionBlock)MyEntities.GetEntityById(7002);
            var ai = mission.Components.Get<Sandbox.Game.EntityComponents.MyAiBlockComponent>();

            Assert.Equal(0.01f, mission.ResourceSink.RequiredInput);
            ai.IsActivated = false;
            Assert.Equal(0.0000001f, mission.ResourceSink.RequiredInput);
        }

        /// <summary>A mission id that matches no mission, or removing the block, takes the course off the flight block.</summary>
        [Fact]
        public void UnselectingTheMissionOrRemovingTheBlockClearsTheCourse()
        {
            MyFlightMovementBlock flight = Load(MissionBlock(1));
            MyGameHost.RunFrames(1);
            var mission = (MyBasicMissionBlock)MyEntities.GetEntityById(7002);

            mission.SelectedMissionId = 99;
            Assert.False(mission.TryGetSelectedMission(out _));
            Assert.Null(flight.CurrentWaypoint);

            mission.SelectedMissionId = 1;
            Assert.NotNull(flight.CurrentWaypoint);
            mission.Close();
            Assert.Null(flight.CurrentWaypoint);
        }

        /// <summary>The recorder skips positions closer than the minimal distance until the maximal number of updates has passed.</summary>
        [Fact]
        public void PathRecorderSkipsSmallMovesUntilTheMaximalWait()
        {
            Load(Block("PathRecorderBlock", 7003, 2, Component("AiBlockComponent", "Recorder"), Component("PathRecorderComponent", "AI")));
            var recorder = (MyPathRecorderBlock)MyEntities.GetEntityById(7003);

            for (int step = 0; step < 11; step++)
            {
                recorder.CubeGrid.WorldMatrix = MatrixD.CreateTranslation(new Vector3D(step, 0, 0));
                MyGameHost.RunFrames(100);
            }

            Assert.Equal(new[] { 5.0, 15 }, recorder.PathRecorderComponent.RecordedPositions.Select(p => p.X));
        }
    }
}
