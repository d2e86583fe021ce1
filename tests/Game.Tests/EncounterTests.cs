using System;
using System.IO;
using System.Linq;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Contracts;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Gui;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using SpaceEngineers.Game.EntityComponents.GameLogic;
using SpaceEngineers.Game.SessionComponents;
using VRage.Game;
using VRage.Game.Entity;
using VRageMath;
using Xunit;

namespace Game.Tests
{
    /// <summary>The global and planetary encounter generators, the encounter component, the NPC grid claim component and the encounters debug screen, as the start loads them.</summary>
    public class EncounterTests
    {
        private const string GlobalWorld = @"<MyObjectBuilder_World xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><Settings><GlobalEncounterTimer>0</GlobalEncounterTimer><NPCGridClaimTimeLimit>10</NPCGridClaimTimeLimit></Settings>
  <SessionComponents>
    <Component xsi:type=""MyObjectBuilder_GlobalEncounters""><Definition><TypeId>MyObjectbuilder_GlobalEncountersGeneratorDefinition</TypeId><SubtypeId>Default</SubtypeId></Definition>{0}</Component>
    <Component xsi:type=""MyObjectBuilder_SessionComponentNPCGridClaim"" />
  </SessionComponents>
  <SectorObjects>{1}</SectorObjects>
</MyObjectBuilder_World>";

        private const string PlanetaryWorld = @"<MyObjectBuilder_World xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><Settings><PlanetaryEncounterTimerFirst>0</PlanetaryEncounterTimerFirst></Settings>
  <SessionComponents>
    <Component xsi:type=""MyObjectBuilder_PlanetaryEncounters"" />
    <Component xsi:type=""MyObjectBuilder_SessionComponentNPCGridClaim"" />
  </SessionComponents>
</MyObjectBuilder_World>";

        private MyIdentity m_human;
        private MyCharacter m_character;

        private const long Pirates = 90;

        /// <summary>Loads the shipped definitions and the world as the start does; an NPC identity and a player with a character join it.</summary>
        private void Load(string world)
        {
            BlockComponentTests.LoadGame();
            MyGameHost.LoadWorldXml(world);
            Join();
        }

        /// <summary>The NPC identity (the pirates) and the player with a character join the session.</summary>
        private void Join()
        {
            MySession.Static.Players.MarkIdentityAsNPC(MySession.Static.Players.CreateNewIdentity("Pirates", Pirates).IdentityId);
            m_human = MySession.Static.Players.CreateNewIdentity("Engineer", 91);
            m_character = new MyCharacter { EntityId = 3001 };
            MyEntities.Add(m_character);
            m_human.ChangeCharacter(m_character);
            MySession.Static.Players.CreateNewPlayer(m_human, new MyPlayer.PlayerId(Sync.MyId)).Controller.ControlledEntity = m_character;
            MySession.Static.LocalPlayerId = m_human.IdentityId;
        }

        private static MyGlobalEncountersGenerator Generator => MySession.Static.GetComponent<MyGlobalEncountersGenerator>();

        private static int SavedTimer(long encounterId) => ((MyObjectBuilder_GlobalEncounters)Generator.GetObjectBuilder()).Timers[encounterId];

        private static MyCubeGrid Grid(string prefab = "Outpost") => MyEntities.GetEntities().OfType<MyCubeGrid>().Single(g => g.DisplayName == prefab);

        [Fact]
        public void GlobalEncounterSpawnsItsPrefabInSpaceWithAMarkerAndARemovalTimer()
        {
            Load(string.Format(GlobalWorld, "", ""));

            MyGameHost.RunFrames(1);

            MyCubeGrid grid = Grid();
            Assert.InRange(grid.PositionComp.GetPosition().Length(), 10100, 20100);
            var encounter = grid.Components.Get<MyGlobalEncounterComponent>();
            Assert.Equal("Wreck", encounter.SpawnGroupName);
            Assert.True(encounter.GpsCreated);
            MyGps gps = MySession.Static.Gpss.GetGpsByEntityId(m_human.IdentityId, grid.EntityId);
            Assert.Equal(255, gps.GPSColor.R);
            Assert.InRange(SavedTimer(encounter.EncounterId), 90, 179);
            Assert.Contains($"<EncounterId>{encounter.EncounterId}</EncounterId>", MyGameHost.SaveWorldXml());
        }

        /// <summary>Saved and run again by the start, the world keeps the player's marker of the encounter; a player who joins later gets it too.</summary>
        [Fact]
        public void PlayerJoiningAfterAReloadGetsTheEncountersMarker()
        {
            Start(Start(string.Format(GlobalWorld, "", ""), 61), 1);
            long gridId = Grid().EntityId;
            Assert.Equal(255, MySession.Static.Gpss.GetGpsByEntityId(m_human.IdentityId, gridId).GPSColor.R);

            MyIdentity late = MySession.Static.Players.CreateNewIdentity("Latecomer");
            MySession.Static.Players.CreateNewPlayer(late, new MyPlayer.PlayerId(2));

            MyGps gps = MySession.Static.Gpss.GetGpsByEntityId(late.IdentityId, gridId);
            Assert.Equal(Grid().PositionComp.GetPosition(), gps.Coords);
        }

        /// <summary>A place inside a planet is not free: with a planet of 60 km around the whole band of 10 to 20 km, no encounter is placed.</summary>
        [Fact]
        public void GlobalEncounterIsNotPlacedInsideAPlanet()
        {
            Load(string.Format(GlobalWorld, "", ""));
            var planet = new MyPlanet { EntityId = 2001 };
            planet.Provider.Shape.Radius = 60000;
            MyEntities.Add(planet);

            MyGameHost.RunFrames(1);

            Assert.Empty(MyEntities.GetEntities().OfType<MyCubeGrid>());
            Assert.Contains(MyGameHost.Log, line => line.StartsWith("Place to spawn global encounter not found"));
        }

        /// <summary>The shipped global encounter gets the contract trigger its spawn group names; the player flying to it gets the haul contract.</summary>
        [Fact]
        public void PlayerReachingTheShippedEncounterGetsItsHaulContract()
        {
            Load(string.Format(GlobalWorld, "", "").Replace("</SessionComponents>", @"<Component xsi:type=""MyObjectBuilder_GridTriggeredContracts"" /></SessionComponents>"));
            var faction = new MyFaction { FactionId = 10 };
            faction.Stations.Add(new MyStation { Id = 20, Position = new Vector3D(100000, 0, 0), Type = MyStationTypeEnum.SpaceStation });
            MySession.Static.Factions.Factions[faction.FactionId] = faction;
            var contracts = MySession.Static.GetComponent<MySessionComponentContractSystem>();
            MyGameHost.RunFrames(2);
            Assert.Empty(contracts.ActiveContracts);

            MyCubeGrid grid = Grid();
            m_character.PositionComp.SetPosition(grid.PositionComp.GetPosition() + new Vector3D(500, 0, 0));
            MyGameHost.RunFrames(1);

            Assert.Equal(grid.EntityId, Assert.IsType<MyContractGridHauling>(Assert.Single(contracts.ActiveContracts)).TargetGridId);
        }

        [Fact]
        public void DebugScreenButtonForcesASpawnBeforeItsTime()
        {
            Load(string.Format(GlobalWorld, "", "").Replace("<GlobalEncounterTimer>0</GlobalEncounterTimer>", ""));
            var screen = (MyGuiScreenBase)Activator.CreateInstance(MyGuiScreenFactoryService.ScreenTypes["MyGuiScreenDebugEncounters"]);
            MyGameHost.RunFrames(1);
            Assert.Empty(MyEntities.GetEntities().OfType<MyCubeGrid>());

            screen.Controls.OfType<MyGuiControlButton>().Single(b => b.Text == "Force GE Spawn").PressButton();
            MyGameHost.RunFrames(1);

            Assert.Equal("Wreck", Grid().Components.Get<MyGlobalEncounterComponent>().SpawnGroupName);
        }

        [Fact]
        public void ForcedDespawnCountsDownAndRemovesTheEncounterWithItsMarker()
        {
            Load(string.Format(GlobalWorld, "", ""));
            MyGameHost.RunFrames(1);
            MyCubeGrid grid = Grid();
            MyGps gps = MySession.Static.Gpss.GetGpsByEntityId(m_human.IdentityId, grid.EntityId);

            Generator.ForceGlobalEncounterDespawn();
            Assert.Equal("GpsGlobalEncounterLessMin", gps.ContainerRemainingTime);
            MyGameHost.RunFrames(700);

            Assert.True(grid.Closed);
            Assert.Null(MySession.Static.Gpss.GetGpsByEntityId(m_human.IdentityId, grid.EntityId));
            Assert.Contains(MyGameHost.Log, line => line.StartsWith("Global Encounter - removed"));
        }

        [Fact]
        public void LoadedEncounterKeepsItsSavedCountdownAndFillsTheCap()
        {
            const string timers = "<Timers><item><Key>77</Key><Value>5</Value></item></Timers>";
            const string grid = @"<Entity xsi:type=""MyObjectBuilder_CubeGrid""><EntityId>5001</EntityId><GridSizeEnum>Large</GridSizeEnum><ComponentContainer><Components><ComponentData><TypeId>MyGlobalEncounterComponent</TypeId>
              <Component xsi:type=""MyObjectBuilder_GlobalEncounterComponent""><EncounterId>77</EncounterId><SpawnGroupName>Wreck</SpawnGroupName></Component></ComponentData></Components></ComponentContainer></Entity>";
            Load(string.Format(GlobalWorld, timers, grid));

            MyGameHost.RunFrames(1);

            Assert.True(MyEntities.GetEntityById(5001).Components.Get<MyGlobalEncounterComponent>().RegisteredAsEncounter);
            Assert.Equal(5, SavedTimer(77));
            Assert.DoesNotContain(MyEntities.GetEntities(), e => e is MyCubeGrid && e.EntityId != 5001);
        }

        [Fact]
        public void ClaimCountdownCutsTheEncounterTimerToTheClaimLimit()
        {
            Load(string.Format(GlobalWorld, "", ""));
            MyGameHost.RunFrames(1);
            MyCubeGrid grid = Grid();

            MySession.Static.NPCGridClaimSystem.RequestSetFramesElapsed(grid.EntityId, 0);

            Assert.Equal(10, SavedTimer(grid.Components.Get<MyGlobalEncounterComponent>().EncounterId));
        }

        [Fact]
        public void NpcGridIsClaimedWhenItsCountdownEnds()
        {
            Load(string.Format(GlobalWorld, "", @"<Entity xsi:type=""MyObjectBuilder_CubeGrid""><EntityId>5001</EntityId><GridSizeEnum>Large</GridSizeEnum></Entity>").Replace("<GlobalEncounterTimer>0</GlobalEncounterTimer>", "<GlobalEncounterCap>0</GlobalEncounterCap>"));
            var grid = (MyCubeGrid)MyEntities.GetEntityById(5001);
            grid.IsNpcSpawnedGrid = true;
            var claims = (MyNPCGridClaimSessionComponent)MySession.Static.NPCGridClaimSystem;
            claims.RequestRegisterGrid(5001);
            claims.RequestSetFramesElapsed(5001, 0);
            MyGameHost.RunFrames(600);

            claims.RequestSetFramesElapsed(5001, 0);
            MyGameHost.RunFrames(60);
            Assert.Equal(660, claims.GetFramesElapsed(5001));

            MyGameHost.RunFrames(10 * 3600);
            Assert.False(grid.IsNpcSpawnedGrid);
            Assert.Null(claims.GetFramesElapsed(5001));
        }

        /// <summary>Runs a world through the start with the NPC identity and the player joined; the world it saves.</summary>
        private string Start(string world, int frames)
        {
            MyGameHost.Reset();
            Join();
            string dir = Directory.CreateTempSubdirectory().FullName;
            string path = Path.Combine(dir, "World.xml"), saved = Path.Combine(dir, "Saved.xml");
            File.WriteAllText(path, world);
            Assert.Equal(0, SpaceEngineers.Start.Program.Main(new[] { path, frames.ToString(), saved }));
            return File.ReadAllText(saved);
        }

        /// <summary>A world saved with an encounter whose ids are the next to be handed out (as another run of the start leaves them) runs again: the new encounters get new ids and the loaded grid stays.</summary>
        [Fact]
        public void SavedEncounterRunsAgainWithNewEncountersAndKeepsItsGrid()
        {
            long next = MyEntityIdentifier.AllocateId() + 1;
            string grid = $@"<Entity xsi:type=""MyObjectBuilder_CubeGrid""><EntityId>{next + 1}</EntityId><DisplayName>Loaded</DisplayName><GridSizeEnum>Large</GridSizeEnum><ComponentContainer><Components><ComponentData><TypeId>MyGlobalEncounterComponent</TypeId>
              <Component xsi:type=""MyObjectBuilder_GlobalEncounterComponent""><EncounterId>{next}</EncounterId><SpawnGroupName>Wreck</SpawnGroupName></Component></ComponentData></Components></ComponentContainer></Entity>";
            Start(string.Format(GlobalWorld, $"<Timers><item><Key>{next}</Key><Value>5</Value></item></Timers>", grid).Replace("<Settings>", "<Settings><GlobalEncounterCap>3</GlobalEncounterCap>"), 3);

            var encounters = MyEntities.GetEntities().OfType<MyCubeGrid>().Select(g => g.Components.Get<MyGlobalEncounterComponent>().EncounterId).ToList();
            Assert.Equal(3, encounters.Distinct().Count());
            Assert.Equal("Loaded", MyEntities.GetEntityById(next + 1).DisplayName);
        }

        /// <summary>
        /// The shipped encounter spawns owned by the NPC identity and, saved and run again by the start, is still tracked: once the
        /// host gives one of its blocks to the player (or damages it), its claim countdown starts and cuts the encounter's removal timer to
        /// the claim limit; at its end the grid is the player's to keep: no longer NPC-spawned and out of the encounter.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PlayerClaimsTheShippedEncounterAfterAReload(bool damage)
        {
            string world = string.Format(GlobalWorld, "", "").Replace("<NPCGridClaimTimeLimit>10<", "<NPCGridClaimTimeLimit>1<");
            string saved = Start(world, 61);
            Assert.Equal(new[] { Pirates }, Grid().BigOwners);
            Start(saved, 1);
            MyCubeGrid grid = Grid();
            long encounterId = grid.Components.Get<MyGlobalEncounterComponent>().EncounterId;
            Assert.True(grid.IsNpcSpawnedGrid);

            if (damage)
                grid.CubeBlocks.First().DoDamage(10, VRage.Utils.MyStringHash.GetOrCompute("Bullet"), true);
            else
                grid.CubeBlocks.First().FatBlock.OwnerId = m_human.IdentityId;
            Assert.Equal(1, SavedTimer(encounterId));
            MyGameHost.RunFrames(3700);

            Assert.False(grid.IsNpcSpawnedGrid);
            Assert.Null(grid.Components.Get<MyGlobalEncounterComponent>());
            Assert.False(grid.Closed);
        }

        /// <summary>A planet of radius 60 km at the origin, the player's character 1 km above its surface.</summary>
        private void LoadPlanet()
        {
            Load(PlanetaryWorld);
            var planet = new MyPlanet { EntityId = 2001, Name = "EarthLike" };
            planet.Provider.Shape.Radius = 60000;
            MyEntities.Add(planet);
            m_character.PositionComp.SetPosition(new Vector3D(0, 61000, 0));
        }

        [Fact]
        public void PlanetaryInstallationSpawnsOnTheSurfaceNearThePlayer()
        {
            LoadPlanet();

            MyGameHost.RunFrames(1);

            MyCubeGrid grid = Grid("Installation");
            Assert.True(grid.IsStatic);
            Assert.InRange(grid.PositionComp.GetPosition().Length(), 60000, 60010);
            Assert.InRange(Vector3D.Distance(grid.PositionComp.GetPosition(), m_character.PositionComp.GetPosition()), 1900, 2100);
            var saved = (MyObjectBuilder_PlanetaryEncounters)MySession.Static.GetComponent<MyPlanetaryEncountersGenerator>().GetObjectBuilder();
            Assert.Equal("Base", saved.Installations.Single().SpawnGroupSubtype);
            Assert.Equal(new[] { grid.EntityId }, saved.Installations.Single().AssociatedGrids.ToArray());
        }

        [Fact]
        public void InstallationDespawnsWithoutPlayersAndRespawnsWhenOneReturns()
        {
            LoadPlanet();
            MyGameHost.RunFrames(1);
            MyCubeGrid grid = Grid("Installation");
            Vector3D place = grid.PositionComp.GetPosition();

            m_character.PositionComp.SetPosition(new Vector3D(0, 61000, 30000));
            MyGameHost.RunFrames(70);
            Assert.True(grid.Closed);

            m_character.PositionComp.SetPosition(place * 1.01);
            MyGameHost.RunFrames(2);
            Assert.Equal(place, Grid("Installation").PositionComp.GetPosition());
        }
    }
}
