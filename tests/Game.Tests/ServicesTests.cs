using System;
using System.Collections.Generic;
using EmptyKeys.UserInterface.Generated;
using System.Linq;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.GameSystems.BankingAndCurrency;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.Screens.ViewModels.ServicesTerminal;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using SpaceEngineers.Game.GUI;
using SpaceEngineers.Game.EntityComponents.Blocks;
using Sandbox.Game.EntityComponents.Interfaces;
using VRage.Game;
using VRage.Game.Entity.UseObject;
using Xunit;

namespace Game.Tests
{
    /// <summary>The repair and salvage services of a station's terminal block, as the start loads them, for the player's ship parked in the station's safe zone.</summary>
    public class ServicesTests
    {
        private const string Definitions = @"<MyObjectBuilder_Definitions xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><Definitions>
  <Definition xsi:type=""MyObjectBuilder_RepairServiceComponentDefinition""><Id><TypeId>RepairServiceComponent</TypeId><SubtypeId>Station</SubtypeId></Id><BaseCostPerBlock>100</BaseCostPerBlock>
    <NonRepairableBlocks><SerializableDefinitionId><TypeId>MyObjectBuilder_FunctionalBlock</TypeId><SubtypeId>Armor</SubtypeId></SerializableDefinitionId></NonRepairableBlocks></Definition>
  <Definition xsi:type=""MyObjectBuilder_SalvageServiceComponentDefinition""><Id><TypeId>SalvageServiceComponent</TypeId><SubtypeId>Station</SubtypeId></Id><MinFriendlyBonus>0.1</MinFriendlyBonus><MaxFriendlyBonus>0.3</MaxFriendlyBonus><MinPricePercentage>0.5</MinPricePercentage></Definition>
</Definitions></MyObjectBuilder_Definitions>";

        private const string DeskComponents = @"<ComponentContainer><Components>
          <ComponentData><TypeId>MyRepairServiceComponent</TypeId><Component xsi:type=""MyObjectBuilder_RepairServiceComponent""><SubtypeName>Station</SubtypeName></Component></ComponentData>
          <ComponentData><TypeId>MySalvageServiceComponent</TypeId><Component xsi:type=""MyObjectBuilder_SalvageServiceComponent""><SubtypeName>Station</SubtypeName></Component></ComponentData>
          <ComponentData><TypeId>MyGridsStorageEntityComponent</TypeId><Component xsi:type=""MyObjectBuilder_GridsStorageEntityComponent"" /></ComponentData>
        </Components></ComponentContainer>";

        private const string World = @"<MyObjectBuilder_World xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><Settings /><SessionComponents><Component xsi:type=""MyObjectBuilder_GridsStorageSessionComponent"" /></SessionComponents>
  <SectorObjects>
    <Entity xsi:type=""MyObjectBuilder_CubeGrid""><EntityId>5001</EntityId><DisplayName>Station</DisplayName><GridSizeEnum>Large</GridSizeEnum><IsStatic>true</IsStatic><CubeBlocks>
      <MyObjectBuilder_CubeBlock xsi:type=""MyObjectBuilder_FunctionalBlock""><SubtypeName>ServicesTerminal</SubtypeName><EntityId>5002</EntityId><Min><X>0</X><Y>0</Y><Z>0</Z></Min>
        " + DeskComponents + @"</MyObjectBuilder_CubeBlock>
    </CubeBlocks></Entity>
    <Entity xsi:type=""MyObjectBuilder_CubeGrid""><EntityId>6001</EntityId><DisplayName>Ship</DisplayName><GridSizeEnum>Small</GridSizeEnum><CubeBlocks>
      <MyObjectBuilder_CubeBlock xsi:type=""MyObjectBuilder_FunctionalBlock""><SubtypeName>Thruster</SubtypeName><EntityId>6002</EntityId><Owner>7001</Owner><Min><X>0</X><Y>0</Y><Z>0</Z></Min></MyObjectBuilder_CubeBlock>
      <MyObjectBuilder_CubeBlock xsi:type=""MyObjectBuilder_FunctionalBlock""><SubtypeName>Armor</SubtypeName><EntityId>6003</EntityId><Owner>7001</Owner><Min><X>1</X><Y>0</Y><Z>0</Z></Min></MyObjectBuilder_CubeBlock>
    </CubeBlocks></Entity>
  </SectorObjects>
</MyObjectBuilder_World>";

        private const long Player = 7001, Faction = 10;

        private MyCubeGrid m_ship;
        private MySafeZone m_zone;
        private MySessionComponentEconomy m_economy;
        private MyCharacter m_pilot;

        /// <summary>Loads the world as the start does; the station's faction and safe zone, the economy, the bank and the player (the pilot of the ship) join it.</summary>
        private void Load(long balance = 1000)
        {
            MyGameHost.Reset();
            MyGameHost.RegisterAssembly(typeof(MyRepairServiceComponent).Assembly);
            MyGameHost.LoadDefinitionsXml(Definitions);
            MyGameHost.LoadWorldXml(World);
            JoinStation(balance);
        }

        private void JoinStation(long balance)
        {
            m_economy = new MySessionComponentEconomy();
            MySession.Static.RegisterComponent(m_economy);
            m_economy.EconomyDefinition.ReputationFriendlyMin = 500;
            m_economy.EconomyDefinition.ReputationFriendlyMax = 1500;
            m_zone = new MySafeZone { EntityId = 5100, Radius = MyFactionStation.SAFEZONE_SIZE };
            MyEntities.Add(m_zone);
            MyEntities.TryGetEntityById(6001, out m_ship);
            var faction = new MyFaction { FactionId = Faction };
            faction.Stations.Add(new MyStation { Id = 1, FactionId = Faction, StationEntityId = 5001, SafeZoneEntityId = m_zone.EntityId });
            MySession.Static.Factions.Factions[Faction] = faction;
            MyIdentity pilot = MySession.Static.Players.CreateNewIdentity("Pilot", Player);
            m_pilot = new MyCharacter { EntityId = 7100 };
            pilot.ChangeCharacter(m_pilot);
            MyPlayer player = MySession.Static.Players.CreateNewPlayer(pilot, new MyPlayer.PlayerId(Sync.MyId));
            player.Controller.Player = player;
            m_pilot.ControllerInfo.Controller = player.Controller;
            MyBankingSystem.Static.Accounts.Clear();
            MyBankingSystem.Static.Accounts[Player] = new MyAccountInfo { OwnerIdentifier = Player, Balance = balance };
        }

        private static T Service<T>() where T : class
        {
            MyEntities.TryGetEntityById(5002, out MyFunctionalBlock terminal);
            return terminal.Components.Get<T>();
        }

        private MySlimBlock Block(string subtype) => m_ship.CubeBlocks.Single(b => b.BlockDefinition.Id.SubtypeName == subtype);

        private static long Balance => MyBankingSystem.Static.Accounts[Player].Balance;

        private static MyObjectBuilder_ServiceQuoteData Quote(MyRepairServiceComponent repair, long gridId)
        {
            MyObjectBuilder_ServiceQuoteData quote = null;
            repair.RequestRepairQuote(gridId, q => quote = q);
            return quote;
        }

        private static RepairResult Repair(MyRepairServiceComponent repair, MyObjectBuilder_ServiceQuoteData quote)
        {
            RepairResult result = RepairResult.Error;
            repair.RequestRepair(quote, r => result = r);
            return result;
        }

        [Fact]
        public void RepairServiceListsTheShipInTheSafeZoneAndChargesItsRepair()
        {
            Load();
            var repair = Service<MyRepairServiceComponent>();
            Block("Thruster").ComponentStack.IntegrityRatio = 0.5f;

            List<MyObjectBuilder_ServiceGridData> grids = null;
            bool isStation = false;
            repair.RequestGrids((list, station) => (grids, isStation) = (list, station));
            Assert.True(isStation);
            Assert.Equal(("Ship", "Pilot", Player), (grids.Single().GridName, grids.Single().Owner, grids.Single().OwnerIdentityId));

            MyObjectBuilder_ServiceQuoteData quote = Quote(repair, 6001);
            Assert.Equal((2, 1, 100f), (quote.TotalBlocks, quote.DamagedBlocks, quote.TotalCost));
            Assert.Equal(RepairResult.Success, Repair(repair, quote));
            Assert.Equal(900, Balance);
            Assert.True(Block("Thruster").IsFullIntegrity);
        }

        /// <summary>
        /// A services desk placed by its block type alone gets its services from the shipped container definition, also in the world saved
        /// and loaded again, where the ship keeps its damaged and its deformed block, their quote and their repair.
        /// </summary>
        [Fact]
        public void DeskOfTheShippedBlockTypeStillQuotesAfterAReload()
        {
            BlockComponentTests.LoadGame();
            MyGameHost.LoadWorldXml(World.Replace(DeskComponents, ""));
            MyEntities.TryGetEntityById(6001, out m_ship);
            Block("Thruster").ComponentStack.IntegrityRatio = 0.5f;
            Block("Armor").HasDeformation = true;
            string saved = MyGameHost.SaveWorldXml();
            BlockComponentTests.LoadGame();
            MyGameHost.LoadWorldXml(saved);
            JoinStation(1000);

            MyObjectBuilder_ServiceQuoteData repair = Quote(Service<MyRepairServiceComponent>(), 6001);
            Assert.Equal((2, 200f), (repair.DamagedBlocks, repair.TotalCost));
            MyObjectBuilder_SalvageServiceQuote salvage = null;
            Service<MySalvageServiceComponent>().RequestQuote(q => salvage = q, 6001);
            Assert.Equal((false, 2), (salvage.Failed, salvage.NumberOfBlocks));
            Assert.Equal(RepairResult.Success, Repair(Service<MyRepairServiceComponent>(), repair));
            Assert.Equal((800L, false), (Balance, Block("Armor").HasDeformation));
        }

        [Fact]
        public void RepairCountsDeformedBlocksSkipsNonRepairableOnesAndDiscountsForFriends()
        {
            Load();
            var repair = Service<MyRepairServiceComponent>();
            Block("Thruster").HasDeformation = true;
            Block("Armor").ComponentStack.IntegrityRatio = 0.1f;
            MySession.Static.Factions.PlayerRelations[(Player, Faction)] = System.Tuple.Create(MyRelationsBetweenFactions.Friends, 1000);

            MyObjectBuilder_ServiceQuoteData quote = Quote(repair, 6001);
            Assert.Equal((1, 95f), (quote.DamagedBlocks, quote.TotalCost));
            Assert.Equal(0.05f, quote.ReputationBonus, 5);
            Assert.Equal(RepairResult.Success, Repair(repair, quote));
            Assert.Equal(905, Balance);
            Assert.False(Block("Thruster").HasDeformation);
            Assert.False(Block("Armor").IsFullIntegrity);
        }

        [Fact]
        public void RepairIsRefusedWithoutMoneyOrForAChangedQuote()
        {
            Load(balance: 50);
            var repair = Service<MyRepairServiceComponent>();
            Block("Thruster").ComponentStack.IntegrityRatio = 0.5f;
            MyObjectBuilder_ServiceQuoteData quote = Quote(repair, 6001);
            Assert.Equal(RepairResult.NotEnoughMoney, Repair(repair, quote));
            Assert.Equal(50, Balance);
            Assert.False(Block("Thruster").IsFullIntegrity);

            MyBankingSystem.Static.Accounts[Player] = new MyAccountInfo { OwnerIdentifier = Player, Balance = 1000 };
            Block("Thruster").ComponentStack.IntegrityRatio = 0.9f;
            Assert.Equal(RepairResult.Success, Repair(repair, Quote(repair, 6001)));
            Assert.Equal(RepairResult.Error, Repair(repair, quote));
            Assert.Equal(900, Balance);
        }

        /// <summary>
        /// A repair that completes a non-functional block needs its builder's PCU left: the world's total less what the blocks the
        /// builder built cost (here the ship's two). It goes through within the world's PCU, making the block functional, and is refused, charging nothing, past it.
        /// </summary>
        [Theory]
        [InlineData(2, RepairResult.Success, 900)]
        [InlineData(1, RepairResult.NotEnoughPCU, 1000)]
        public void RepairOfANonFunctionalBlockNeedsItsBuildersPCU(int totalPCU, RepairResult result, long balance)
        {
            BlockComponentTests.LoadGame();
            MyGameHost.LoadWorldXml(World.Replace(DeskComponents, "").Replace("<Settings />", $"<Settings><TotalPCU>{totalPCU}</TotalPCU></Settings>")
                .Replace("</Min></MyObjectBuilder_CubeBlock>", $"</Min><BuiltBy>{Player}</BuiltBy></MyObjectBuilder_CubeBlock>"));
            JoinStation(1000);
            var repair = Service<MyRepairServiceComponent>();
            Block("Thruster").ComponentStack.IsFunctional = false;
            Block("Thruster").ComponentStack.IntegrityRatio = 0.5f;

            Assert.Equal(result, Repair(repair, Quote(repair, 6001)));
            Assert.Equal(balance, Balance);
            Assert.Equal(result == RepairResult.Success, Block("Thruster").IsFunctional);
        }

        /// <summary>
        /// The station's safe zone holds the world's grids within its radius: a hauler the world parks inside is listed and its repair
        /// goes through; once the host has moved it out of the zone it is neither listed nor repaired.
        /// </summary>
        [Fact]
        public void SafeZoneHoldsTheGridsWithinItsRadius()
        {
            BlockComponentTests.LoadGame();
            MyGameHost.LoadWorldXml(World.Replace(DeskComponents, "").Replace("<EntityId>6001</EntityId><DisplayName>Ship</DisplayName>",
                "<EntityId>6001</EntityId><PositionAndOrientation><Position><X>300</X><Y>0</Y><Z>0</Z></Position><Forward><Z>-1</Z></Forward><Up><Y>1</Y></Up></PositionAndOrientation><DisplayName>Hauler</DisplayName>"));
            JoinStation(1000);
            var repair = Service<MyRepairServiceComponent>();
            Block("Thruster").ComponentStack.IntegrityRatio = 0.5f;

            List<MyObjectBuilder_ServiceGridData> grids = null;
            repair.RequestGrids((list, station) => grids = list);
            Assert.Equal("Hauler", grids.Single().GridName);
            Assert.Equal(RepairResult.Success, Repair(repair, Quote(repair, 6001)));

            Block("Thruster").ComponentStack.IntegrityRatio = 0.5f;
            MyObjectBuilder_ServiceQuoteData quote = Quote(repair, 6001);
            m_ship.PositionComp.SetPosition(new VRageMath.Vector3D(MyFactionStation.SAFEZONE_SIZE + 100, 0, 0));
            repair.RequestGrids((list, station) => grids = list);
            Assert.Empty(grids);
            Assert.Equal(RepairResult.Error, Repair(repair, quote));
            Assert.Equal(900, Balance);
        }

        [Fact]
        public void SalvageServiceOffersHalfTheGridsPriceAndPaysWithTheFriendlyBonus()
        {
            Load();
            var salvage = Service<MySalvageServiceComponent>();
            m_economy.MinimumItemPrices[Block("Thruster").BlockDefinition.Id] = 3000;
            m_economy.MinimumItemPrices[Block("Armor").BlockDefinition.Id] = 1000;
            MySession.Static.Factions.PlayerRelations[(Player, Faction)] = System.Tuple.Create(MyRelationsBetweenFactions.Friends, 1000);

            List<MyObjectBuilder_ServiceGridData> grids = null;
            salvage.RequestGrids((list, station) => grids = list);
            Assert.Equal(6001, grids.Single().GridEntityId);

            MyObjectBuilder_SalvageServiceQuote quote = null;
            salvage.RequestQuote(q => quote = q, 6001);
            Assert.Equal((false, 2, 2000L), (quote.Failed, quote.NumberOfBlocks, quote.TotalOffered));
            Assert.Equal(0.2f, quote.ReputationBonus, 5);

            bool? accepted = null;
            salvage.RequestAcceptOffer(done => accepted = done, quote);
            Assert.True(accepted);
            Assert.Equal(1000 + 2400, Balance);
            Assert.True(m_ship.Closed);
        }

        /// <summary>
        /// The ship's owner is whoever owns its blocks: its player gets a repair and a salvage quote and may store it; once a
        /// stranger takes its blocks, the player gets neither, may not store it and no longer sees it listed.
        /// </summary>
        [Fact]
        public void ServicesAndStorageFollowTheOwnerOfTheShipsBlocks()
        {
            Load();
            var repair = Service<MyRepairServiceComponent>();
            var salvage = Service<MySalvageServiceComponent>();
            Block("Thruster").ComponentStack.IntegrityRatio = 0.5f;
            MyObjectBuilder_SalvageServiceQuote offer = null;
            MyGridStorageRequestResult? storage = null;
            void Ask()
            {
                salvage.RequestQuote(q => offer = q, 6001);
                Service<MyGridsStorageEntityComponent>().ValidateGridToStore(6001, (id, result) => storage = result);
            }

            Ask();
            MyObjectBuilder_ServiceQuoteData quote = Quote(repair, 6001);
            Assert.Equal((1, false, MyGridStorageRequestResult.None), (quote.DamagedBlocks, offer.Failed, storage));

            foreach (MySlimBlock block in m_ship.CubeBlocks)
                block.FatBlock.OwnerId = 9999;
            Ask();
            Assert.Equal((true, MyGridStorageRequestResult.NotAuthorized), (offer.Failed, storage));
            Assert.Equal(RepairResult.Error, Repair(repair, Quote(repair, 6001)));
            repair.RequestGrids((list, station) => Assert.Empty(list));
            Assert.Equal(1000, Balance);
        }

        [Fact]
        public void SalvageIsRefusedForAChangedGrid()
        {
            Load();
            var salvage = Service<MySalvageServiceComponent>();
            MyObjectBuilder_SalvageServiceQuote quote = null;
            salvage.RequestQuote(q => quote = q, 6001);
            m_economy.MinimumItemPrices[Block("Armor").BlockDefinition.Id] = 1000;
            bool? accepted = null;
            salvage.RequestAcceptOffer(done => accepted = done, quote);
            Assert.False(accepted);
            Assert.False(m_ship.Closed);
            Assert.Equal(1000, Balance);
        }

        /// <summary>Using the station's services point opens the services terminal: its view is bound to the terminal's view model, whose tabs each have theirs; its secondary use opens the terminal on its inventory.</summary>
        [Fact]
        public void UsingTheServicesPointOpensTheTerminalWithItsTabsBound()
        {
            Load();
            MyEntities.TryGetEntityById(5002, out MyFunctionalBlock terminal);
            var use = (MyUseObjectBase)Activator.CreateInstance(MyGameHost.UseObjectTypes["services"], terminal, "services", new MyModelDummy(), 0u);

            use.Use(use.PrimaryAction, m_pilot);

            var screen = MyScreenManager.Screens.OfType<MyGuiScreenServicesTerminal>().Single();
            var viewModel = Assert.IsType<MyServicesTerminalViewModel>(Assert.IsType<ServicesTerminalView>(screen.View).DataContext);
            Assert.Same(terminal, viewModel.Block);
            Assert.NotNull(viewModel.RepairServiceViewModel);
            Assert.NotNull(viewModel.SalvageServiceViewModel);
            Assert.NotNull(viewModel.GridStorageViewModel);

            use.Use(use.SecondaryAction, m_pilot);
            Assert.Equal((VRage.Game.ModAPI.MyTerminalPageEnum.Inventory, terminal), (Sandbox.Game.Gui.MyGuiScreenTerminal.GetCurrentScreen(), Sandbox.Game.Gui.MyGuiScreenTerminal.InteractedEntity));

            terminal.Enabled = false;
            use.Use(use.PrimaryAction, m_pilot);
            Assert.Single(MyScreenManager.Screens);
        }
    }
}
