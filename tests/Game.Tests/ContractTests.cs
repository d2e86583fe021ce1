using System.Collections.Generic;
using System.Linq;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game;
using Sandbox.Game.Contracts;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using SpaceEngineers.Game.SessionComponents;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.ObjectBuilders.Components;
using VRage.Game.ObjectBuilders.Components.Contracts;
using VRageMath;
using Xunit;

namespace Game.Tests
{
    /// <summary>The contract risk, grid triggered and item triggered contract components, as the start loads them, with the engine's contract system.</summary>
    public class ContractTests
    {
        private const string World = @"<MyObjectBuilder_World xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><Settings />
  <SessionComponents>
    <Component xsi:type=""MyObjectBuilder_ContractRisk""><Definition><TypeId>ContractRisk</TypeId><SubtypeId>Default</SubtypeId></Definition></Component>
    <Component xsi:type=""MyObjectBuilder_GridTriggeredContracts"" />
    <Component xsi:type=""MyObjectBuilder_ItemTriggeredContracts""><Definition><TypeId>ItemTriggeredContracts</TypeId><SubtypeId>Default</SubtypeId></Definition></Component>
  </SessionComponents>
  <SectorObjects><Entity xsi:type=""MyObjectBuilder_CubeGrid""><EntityId>4001</EntityId><GridSizeEnum>Large</GridSizeEnum><CubeBlocks>
    <MyObjectBuilder_CubeBlock xsi:type=""MyObjectBuilder_CargoContainer""><SubtypeName>Cargo</SubtypeName><EntityId>4002</EntityId><Min><X>0</X><Y>0</Y><Z>0</Z></Min></MyObjectBuilder_CubeBlock>
  </CubeBlocks></Entity></SectorObjects>
</MyObjectBuilder_World>";

        private MySessionComponentContractSystem m_contracts;
        private MyIdentity m_identity;
        private MyCharacter m_character;

        /// <summary>Loads the shipped definitions and the world as the start does (the engine's contract system comes with it); a faction with a station 50 km away and a player at the origin join it.</summary>
        private void Load(MyStationTypeEnum stationType = MyStationTypeEnum.SpaceStation, double stationDistance = 50000, string world = World)
        {
            BlockComponentTests.LoadGame();
            MyGameHost.LoadWorldXml(world);
            m_contracts = MySession.Static.GetComponent<MySessionComponentContractSystem>();
            var faction = new MyFaction { FactionId = 10 };
            faction.Stations.Add(new MyStation { Id = 20, Position = new Vector3D(stationDistance, 0, 0), Type = stationType });
            MySession.Static.Factions.Factions[faction.FactionId] = faction;
            m_character = new MyCharacter { EntityId = 3001 };
            MyEntities.Add(m_character);
            m_identity = BlockComponentTests.JoinLocalPlayer(m_character).Identity;
        }

        private static T Component<T>() where T : class => MySession.Static.Components.OfType<T>().Single();

        /// <summary>A risky delivery between stations 100 km apart that the player is in the middle of.</summary>
        private MyContractDeliver AddRiskyContract(float hostileSpawnChance = 1f)
        {
            var contract = new MyContractDeliver { Id = 7, StartStationPosition = new Vector3D(-50000, 0, 0), EndStationPosition = new Vector3D(50000, 0, 0), SpawnEventsRemaining = 1 };
            contract.RiskSettings = new MyContractRiskSettings { HasRisk = true, MinDistanceFromStation = 1000, HostileSpawnChance = hostileSpawnChance, SpawnGroups = { "Drones" } };
            m_contracts.AddAndActivateTriggeredContract(contract, m_identity.IdentityId);
            return contract;
        }

        private static Dictionary<long, int> SpawnedDrones() =>
            ((MyObjectBuilder_ContractRisk)Component<MyContractRiskSessionComponent>().GetObjectBuilder()).SpawnedDrones.Dictionary.ToDictionary(p => p.Key, p => p.Value.Count);

        [Fact]
        public void RiskyContractSpawnsHostilesNearThePlayer()
        {
            Load();
            MyContractDeliver contract = AddRiskyContract();

            MyGameHost.RunFrames(300);

            Assert.Equal(0, contract.SpawnEventsRemaining);
            Assert.Equal(new Dictionary<long, int> { [7] = 1 }, SpawnedDrones());
            MyCubeGrid drone = MyEntities.GetEntities().OfType<MyCubeGrid>().Single(g => g.EntityId != 4001);
            Assert.Equal(5000, Vector3D.Distance(drone.PositionComp.GetPosition(), m_character.PositionComp.GetPosition()), 1);
        }

        [Theory]
        [InlineData(1f, 49500, 1)]
        [InlineData(0f, 0, 0)]
        public void NoHostilesNearAStationOrOnAFailedRoll(float hostileSpawnChance, double playerX, int spawnEventsLeft)
        {
            Load();
            m_character.PositionComp.SetPosition(new Vector3D(playerX, 0, 0));
            MyContractDeliver contract = AddRiskyContract(hostileSpawnChance);

            MyGameHost.RunFrames(300);

            Assert.Equal(spawnEventsLeft, contract.SpawnEventsRemaining);
            Assert.Empty(SpawnedDrones());
        }

        /// <summary>
        /// A planet (radius 60 km, gravity to 100 km from its centre) stands between the origin and the sun: the player on a risky delivery meets
        /// no hostile while in its gravity, only once out of it, and a solar panel at the origin facing the sun lies on its night side and yields nothing.
        /// </summary>
        [Fact]
        public void PlanetsGravityHoldsBackHostilesAndItsNightSideDarkensASolarPanel()
        {
            Load(world: World.Replace("</SectorObjects>", "<Entity xsi:type=\"MyObjectBuilder_CubeGrid\"><EntityId>4003</EntityId><GridSizeEnum>Large</GridSizeEnum><CubeBlocks>" +
                "<MyObjectBuilder_CubeBlock xsi:type=\"MyObjectBuilder_FunctionalBlock\"><SubtypeName>SolarPanel</SubtypeName><EntityId>4004</EntityId><BlockOrientation Forward=\"Up\" Up=\"Backward\" />" +
                "</MyObjectBuilder_CubeBlock></CubeBlocks></Entity></SectorObjects>"));
            var planet = new MyPlanet { EntityId = 2001 };
            planet.Provider.Shape.Radius = 60000;
            planet.Components.Add(new Sandbox.Game.Entities.Planet.MyGravityProviderComponent { GravityLimit = 100000 });
            planet.PositionComp.SetPosition(MySector.DirectionToSunNormalized * 70000.0);
            MyEntities.Add(planet);
            AddRiskyContract();

            MyGameHost.RunFrames(300);
            Assert.Empty(SpawnedDrones());
            Assert.Equal(0f, MyEntities.GetEntityById(4004).Components.Get<SpaceEngineers.Game.EntityComponents.GameLogic.MyNewSolarGameLogicComponent>().MaxOutput);

            m_character.PositionComp.SetPosition(MySector.DirectionToSunNormalized * -40000.0);
            MyGameHost.RunFrames(300);
            Assert.Equal(new Dictionary<long, int> { [7] = 1 }, SpawnedDrones());
        }

        [Fact]
        public void HostilesFarFromThePlayerAreClosed()
        {
            Load();
            AddRiskyContract();
            MyGameHost.RunFrames(300);
            MyCubeGrid drone = MyEntities.GetEntities().OfType<MyCubeGrid>().Single(g => g.EntityId != 4001);

            m_character.PositionComp.SetPosition(drone.PositionComp.GetPosition() + new Vector3D(20000, 0, 0));
            MyGameHost.RunFrames(100);

            Assert.True(drone.Closed);
            Assert.Empty(SpawnedDrones());
        }

        private static MyCubeGrid Encounter() => (MyCubeGrid)MyEntities.GetEntityById(4001);

        private static MySpawnGroupDefinition TriggeringGroup() =>
            new MySpawnGroupDefinition { ContractTriggerSettings = new MySpawnGroupDefinition.ContractTriggerData { SpawnWeight = 1, ContractSubtypeId = "Haul", TriggerRadius = 500 } };

        [Fact]
        public void PlayerComingToAnEncounterGetsAHaulingContract()
        {
            Load();
            MySpawnGroupDefinition.OnSpawnGroupGridsCreated(new List<MyCubeGrid> { Encounter() }, TriggeringGroup(), 0);
            MyAreaTriggerComponent trigger = Encounter().Components.Get<MyTriggerAggregate>().ChildComponents.Single();

            trigger.PlayerEntered(m_identity.IdentityId);
            trigger.PlayerEntered?.Invoke(m_identity.IdentityId);

            var contract = (MyContractGridHauling)Assert.Single(m_contracts.ActiveContracts);
            Assert.Equal(4001, contract.TargetGridId);
            Assert.Equal(600 + 0.02 * 50000, contract.RemainingTimeInS, 3);
            Assert.Equal(MyContractStateEnum.Active, contract.State);
            Assert.Equal(MyCommonTexts.Contract_Triggered_Accepted, MyHud.Notifications.Shown.Last().Text);
        }

        [Fact]
        public void EncounterTriggerIsKeptInTheSavedWorld()
        {
            Load();
            MySpawnGroupDefinition.OnSpawnGroupGridsCreated(new List<MyCubeGrid> { Encounter() }, TriggeringGroup(), 0);
            string saved = MyGameHost.SaveWorldXml();

            Load(world: saved);
            Encounter().Components.Get<MyTriggerAggregate>().ChildComponents.Single().PlayerEntered(m_identity.IdentityId);

            Assert.IsType<MyContractGridHauling>(Assert.Single(m_contracts.ActiveContracts));
        }

        [Theory]
        [InlineData(MyStationTypeEnum.SpaceStation, 5000)]
        [InlineData(MyStationTypeEnum.OrbitalStation, 50000)]
        public void NoHaulingContractWithoutAStationFarEnough(MyStationTypeEnum stationType, double stationDistance)
        {
            Load(stationType, stationDistance);
            MySpawnGroupDefinition.OnSpawnGroupGridsCreated(new List<MyCubeGrid> { Encounter() }, TriggeringGroup(), 0);

            Encounter().Components.Get<MyTriggerAggregate>().ChildComponents.Single().PlayerEntered(m_identity.IdentityId);

            Assert.Empty(m_contracts.ActiveContracts);
        }

        [Fact]
        public void PlayerPickingUpAnEncounterPackageGetsADeliveryContract()
        {
            Load();
            MySpawnGroupDefinition.OnSpawnGroupGridsCreated(new List<MyCubeGrid> { Encounter() }, new MySpawnGroupDefinition(), 0);
            MyInventory cargo = MyEntities.GetEntityById(4002).GetInventory();
            MyObjectBuilder_Package package = (MyObjectBuilder_Package)Assert.Single(cargo.GetItems()).Content;
            var saved = (MyObjectBuilder_ItemTriggeredContracts)Component<MySessionComponentItemTriggeredContracts>().GetObjectBuilder();
            Assert.Equal(4001, Assert.Single(saved.SpawnedItems).GridEntityId);

            m_character.GetInventory().AddItems(1, package);

            Assert.Equal(600 + 0.02 * 50000, Assert.IsType<MyContractDeliver>(Assert.Single(m_contracts.ActiveContracts)).RemainingTimeInS, 3);
            Assert.Equal(new[] { ((MyContract)m_contracts.ActiveContracts[0]).Id }, m_identity.ActiveContracts);
            Assert.Empty(((MyObjectBuilder_ItemTriggeredContracts)Component<MySessionComponentItemTriggeredContracts>().GetObjectBuilder()).SpawnedItems);
        }

        [Fact]
        public void ItemTriggeredContractsPlaceAPackageAfterAReload()
        {
            Load();
            Load(world: MyGameHost.SaveWorldXml());

            MySpawnGroupDefinition.OnSpawnGroupGridsCreated(new List<MyCubeGrid> { Encounter() }, new MySpawnGroupDefinition(), 0);

            Assert.IsType<MyObjectBuilder_Package>(Assert.Single(MyEntities.GetEntityById(4002).GetInventory().GetItems()).Content);
        }

        /// <summary>The package placed in the encounter's cargo container is saved with its item; after the reload it is still there, and the player taking it gets the delivery.</summary>
        [Fact]
        public void PackageInCargoIsStillThereAfterAReloadAndCanBeTaken()
        {
            Load();
            MySpawnGroupDefinition.OnSpawnGroupGridsCreated(new List<MyCubeGrid> { Encounter() }, new MySpawnGroupDefinition(), 0);
            MyPhysicalInventoryItem placed = Assert.Single(MyEntities.GetEntityById(4002).GetInventory().GetItems());

            Load(world: MyGameHost.SaveWorldXml());
            MyInventory cargo = MyEntities.GetEntityById(4002).GetInventory();
            MyPhysicalInventoryItem item = Assert.Single(cargo.GetItems());
            Assert.Equal((placed.Amount, placed.ItemId, ((MyObjectBuilder_Package)placed.Content).UniqueId), (item.Amount, item.ItemId, ((MyObjectBuilder_Package)item.Content).UniqueId));
            cargo.RemoveItems(item.ItemId, item.Amount);
            m_character.GetInventory().AddItems(item.Amount, item.Content);

            Assert.Empty(cargo.GetItems());
            Assert.IsType<MyContractDeliver>(Assert.Single(m_contracts.ActiveContracts));
        }

        [Fact]
        public void NoDeliveryToTheEncounterOwnersEnemies()
        {
            Load();
            var owners = new MyFaction { FactionId = 11 };
            owners.Members.Add(99);
            MySession.Static.Factions.Factions[owners.FactionId] = owners;
            MySession.Static.Factions.SetRelation(11, 10, MyRelationsBetweenFactions.Enemies);
            MySpawnGroupDefinition.OnSpawnGroupGridsCreated(new List<MyCubeGrid> { Encounter() }, new MySpawnGroupDefinition(), 99);

            m_character.GetInventory().AddItems(1, MyEntities.GetEntityById(4002).GetInventory().GetItems()[0].Content);

            Assert.Empty(m_contracts.ActiveContracts);
        }

        [Fact]
        public void PlayerAtTheContractLimitIsOnlyTold()
        {
            Load();
            m_contracts.ContractLimitPerPlayer = 0;
            MySpawnGroupDefinition.OnSpawnGroupGridsCreated(new List<MyCubeGrid> { Encounter() }, new MySpawnGroupDefinition(), 0);

            m_character.GetInventory().AddItems(1, MyEntities.GetEntityById(4002).GetInventory().GetItems()[0].Content);

            Assert.Empty(m_contracts.ActiveContracts);
            Assert.Equal(MyCommonTexts.Contract_Triggered_MaxContractsReached, MyHud.Notifications.Shown.Last().Text);
        }
    }
}
