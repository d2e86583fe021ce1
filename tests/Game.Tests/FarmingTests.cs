using System;
using System.Linq;
using EmptyKeys.UserInterface.Generated;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.ViewModels;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using SpaceEngineers.Game.Definitions;
using SpaceEngineers.Game.EntityComponents.Blocks;
using SpaceEngineers.Game.EntityComponents.GameLogic;
using SpaceEngineers.Game.GUI;
using VRage.Game;
using VRage.Game.Entity.UseObject;
using Xunit;

namespace Game.Tests
{
    /// <summary>A farm plot block with its water storage, as the start loads it, planted and harvested by the local player's character.</summary>
    public class FarmingTests
    {
        private const string Definitions = @"<MyObjectBuilder_Definitions xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><Definitions>
  <Definition xsi:type=""MyObjectBuilder_FarmPlotLogicDefinition""><Id><TypeId>FarmPlotLogic</TypeId><SubtypeId>Plot</SubtypeId></Id><SeedsRequired>2</SeedsRequired><PlantGrowthMinutes>1</PlantGrowthMinutes>
    <PlantWaterConsumptionPerMinute>60</PlantWaterConsumptionPerMinute><DamagePerMinuteWithoutWater>360</DamagePerMinuteWithoutWater><HealthLossPerThreeSecondsInExtremeTemp>9</HealthLossPerThreeSecondsInExtremeTemp></Definition>
  <Definition xsi:type=""MyObjectBuilder_ResourceStorageComponentDefinition""><Id><TypeId>ResourceStorageComponent</TypeId><SubtypeId>Water</SubtypeId></Id><Capacity>1000</Capacity></Definition>
  <Definition xsi:type=""MyObjectBuilder_SeedItemDefinition""><Id><TypeId>SeedItem</TypeId><SubtypeId>Wheat</SubtypeId></Id><GrowthTimeMultiplier>1</GrowthTimeMultiplier><WaterConsumptionMultiplier>1</WaterConsumptionMultiplier>
    <FullyGrownWaterConsumptionMultiplier>0.5</FullyGrownWaterConsumptionMultiplier><OutputItemDefinitionId><TypeId>Component</TypeId><SubtypeId>Grain</SubtypeId></OutputItemDefinitionId><MinimumOutput>50</MinimumOutput><MaximumOutput>3</MaximumOutput>
    <GrowthStages><GrowthStage><MinCompletionPercentage>50</MinCompletionPercentage><MaxCompletionPercentage>100</MaxCompletionPercentage><ModelPath>Ripe</ModelPath></GrowthStage>
      <GrowthStage><MinCompletionPercentage>0</MinCompletionPercentage><MaxCompletionPercentage>50</MaxCompletionPercentage><ModelPath>Sprout</ModelPath></GrowthStage></GrowthStages>
    <DeadPlantModelPath>Dead</DeadPlantModelPath><HealthRecoveryRate>0</HealthRecoveryRate></Definition>
  <Definition xsi:type=""MyObjectBuilder_PhysicalItemDefinition""><Id><TypeId>Component</TypeId><SubtypeId>Grain</SubtypeId></Id><DisplayName>Grain</DisplayName></Definition>
</Definitions></MyObjectBuilder_Definitions>";

        private const string World = @"<MyObjectBuilder_World xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><Settings /><SessionComponents />
  <SectorObjects><Entity xsi:type=""MyObjectBuilder_CubeGrid""><EntityId>8001</EntityId><DisplayName>Greenhouse</DisplayName><GridSizeEnum>Large</GridSizeEnum><IsStatic>true</IsStatic><CubeBlocks>
    <MyObjectBuilder_CubeBlock xsi:type=""MyObjectBuilder_FunctionalBlock""><SubtypeName>FarmPlot</SubtypeName><EntityId>8002</EntityId><Min><X>0</X><Y>0</Y><Z>0</Z></Min>
      <ComponentContainer><Components>
        <ComponentData><TypeId>MySubModelComponent</TypeId><Component xsi:type=""MyObjectBuilder_SubModelComponent"" /></ComponentData>
        <ComponentData><TypeId>MyResourceStorageComponent</TypeId><Component xsi:type=""MyObjectBuilder_ResourceStorageComponent""><SubtypeName>Water</SubtypeName><FilledRatio>WATER</FilledRatio></Component></ComponentData>
        <ComponentData><TypeId>MyFarmPlotLogic</TypeId><Component xsi:type=""MyObjectBuilder_FarmPlotLogic""><SubtypeName>Plot</SubtypeName></Component></ComponentData>
      </Components></ComponentContainer></MyObjectBuilder_CubeBlock>
  </CubeBlocks></Entity></SectorObjects>
</MyObjectBuilder_World>";

        private static readonly MyDefinitionId Wheat = new MyDefinitionId(typeof(MyObjectBuilder_SeedItem), "Wheat");
        private static readonly MyDefinitionId Grain = new MyDefinitionId(typeof(MyObjectBuilder_Component), "Grain");

        private MyCharacter m_farmer;

        /// <summary>Loads the world as the start does, with the plot's water filled to the given ratio; the local player's character holds the given seeds.</summary>
        private MyFarmPlotLogic Load(float water = 1f, int seeds = 2, string world = null)
        {
            MyGameHost.Reset();
            MySectorWeatherComponent.Temperature = 0.5f;
            MyGameHost.RegisterAssembly(typeof(MyFarmPlotLogic).Assembly);
            MyGameHost.LoadDefinitionsXml(Definitions);
            MyGameHost.LoadWorldXml(world ?? World.Replace("WATER", water.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            m_farmer = new MyCharacter { EntityId = 8100 };
            MyEntities.Add(m_farmer);
            MyPlayer player = BlockComponentTests.JoinLocalPlayer(m_farmer, "Farmer");
            player.Controller.Player = player;
            m_farmer.ControllerInfo.Controller = player.Controller;
            if (seeds > 0)
                m_farmer.GetInventory().AddItems(seeds, new MyObjectBuilder_SeedItem { SubtypeName = "Wheat" });
            return Plot();
        }

        private static MyFarmPlotLogic Plot() => MyEntities.GetEntityById(8002).Components.Get<MyFarmPlotLogic>();

        private static MyResourceStorageComponent Water => MyEntities.GetEntityById(8002).Components.Get<MyResourceStorageComponent>();

        private int Count(MyDefinitionId item) => (int)m_farmer.GetInventory().GetItemAmount(item);

        private static MyObjectBuilder_FarmPlotLogic Saved(MyFarmPlotLogic plot) => (MyObjectBuilder_FarmPlotLogic)plot.Serialize();

        /// <summary>A crop planted from the character's seeds grows through its stages while it drinks (not while its plot is off), ripens, and is harvested into the character's inventory.</summary>
        [Fact]
        public void CropGrowsFromSeedsAndIsHarvested()
        {
            MyFarmPlotLogic plot = Load();
            plot.RequestPlantSeed(Wheat);
            Assert.True(plot.IsPlantPlanted);
            Assert.Equal(0, Count(Wheat));

            MyGameHost.RunFrames(1800);
            Assert.False(plot.IsHarvestable);
            Assert.Equal((1800f, 1), (Saved(plot).PlantGrowthTimeRemainingInFrames, Saved(plot).CurrentGrowthStageIndex));
            Assert.Equal(1 - 18 * (60 / 3600.0 * 2 * 100) / 1000, Water.FilledRatio, 4);

            var block = (MyFunctionalBlock)MyEntities.GetEntityById(8002);
            block.Enabled = false;
            MyGameHost.RunFrames(1800);
            Assert.Equal(1800f, Saved(plot).PlantGrowthTimeRemainingInFrames);
            block.Enabled = true;

            MyGameHost.RunFrames(1800);
            Assert.True(plot.IsHarvestable);
            Assert.Equal(3 * 2, plot.OutputItemAmount);

            plot.RequestHarvest(false);
            Assert.Equal(6, Count(Grain));
            Assert.False(plot.IsPlantPlanted);
            Assert.Equal(1, MySession.Static.NumberHarvests);
        }

        /// <summary>A dry plot harms the plant until it dies, without growing it; extreme heat kills it with water; a broken block kills it at once. A dead plant is cleared with no yield.</summary>
        [Fact]
        public void PlantDiesOfDroughtHeatOrABrokenPlot()
        {
            MyFarmPlotLogic plot = Load(water: 0f);
            Assert.True(plot.PlantSeed(Wheat));
            MyGameHost.RunFrames(900);
            Assert.True(plot.IsAlive);
            MyGameHost.RunFrames(100);
            Assert.False(plot.IsAlive);
            Assert.Equal((1, 3600f), (Saved(plot).CauseOfDeath, Saved(plot).PlantGrowthTimeRemainingInFrames));
            Assert.True(plot.IsHarvestable);
            plot.RequestHarvest(true);
            Assert.False(plot.IsPlantPlanted);
            Assert.Equal(0, Count(Grain));

            plot = Load();
            MySectorWeatherComponent.Temperature = 1f;
            plot.PlantSeed(Wheat);
            MyGameHost.RunFrames(2000);
            MySectorWeatherComponent.Temperature = 0.5f;
            Assert.Equal((false, 2), (plot.IsAlive, Saved(plot).CauseOfDeath));

            plot = Load();
            plot.PlantSeed(Wheat);
            ((MyFunctionalBlock)MyEntities.GetEntityById(8002)).SlimBlock.ComponentStack.IsFunctional = false;
            Assert.Equal((false, true, 3), (plot.IsAlive, plot.IsPlantPlanted, Saved(plot).CauseOfDeath));
        }

        /// <summary>Planting needs enough seeds and an empty, working plot; the seeds are kept when it is refused.</summary>
        [Fact]
        public void PlantingIsRefusedWithTooFewSeedsOnAnOccupiedOrBrokenPlot()
        {
            MyFarmPlotLogic plot = Load(seeds: 1);
            bool? planted = null;
            plot.OnPlantResult += result => planted = result;
            plot.RequestPlantSeed(Wheat);
            Assert.Equal((false, false, 1), (planted, plot.IsPlantPlanted, Count(Wheat)));

            m_farmer.GetInventory().AddItems(3, new MyObjectBuilder_SeedItem { SubtypeName = "Wheat" });
            plot.RequestPlantSeed(Wheat);
            plot.RequestPlantSeed(Wheat);
            Assert.Equal((false, 2), (planted, Count(Wheat)));

            plot = Load();
            ((MyFunctionalBlock)MyEntities.GetEntityById(8002)).SlimBlock.ComponentStack.IsFunctional = false;
            Assert.False(plot.PlantSeed(Wheat));
        }

        /// <summary>A ripe crop stays in the plot while the character's inventory is full.</summary>
        [Fact]
        public void HarvestWaitsForRoomInTheInventory()
        {
            MyFarmPlotLogic plot = Load();
            plot.PlantSeed(Wheat);
            MyGameHost.RunFrames(3600);
            m_farmer.GetInventory().CurrentVolume = (float)m_farmer.GetInventory().MaxVolume;
            plot.RequestHarvest(false);
            Assert.True(plot.IsHarvestable);
            Assert.Equal(0, Count(Grain));
        }

        /// <summary>The crop is saved with the world and goes on growing from where it was when the world is loaded again.</summary>
        [Fact]
        public void CropIsSavedAndLoadedWithTheWorld()
        {
            MyFarmPlotLogic plot = Load();
            plot.PlantSeed(Wheat);
            MyGameHost.RunFrames(1800);
            string saved = MyGameHost.SaveWorldXml();

            plot = Load(world: saved);
            Assert.Equal((true, 1800f, 1), (plot.IsPlantPlanted, Saved(plot).PlantGrowthTimeRemainingInFrames, Saved(plot).CurrentGrowthStageIndex));
            MyGameHost.RunFrames(1800);
            Assert.True(plot.IsHarvestable);
        }

        /// <summary>The seed's definition orders its growth stages and keeps its rates and output counts in range.</summary>
        [Fact]
        public void SeedDefinitionSortsStagesAndClampsItsValues()
        {
            Load();
            var seed = MyDefinitionManager.Static.GetDefinition<MySeedItemDefinition>(Wheat);
            Assert.Equal(new[] { "Sprout", "Ripe" }, seed.GrowthStages.Select(stage => stage.ModelPath));
            Assert.Equal((3, 3, 1f), (seed.MinimumOutput, seed.MaximumOutput, seed.HealthRecoveryRate));
        }

        /// <summary>Using the plot opens the plant management screen, whose view is bound to the plot's view model; while it is open no other opens. With a seed in hand the plot is planted instead.</summary>
        [Fact]
        public void UsingThePlotOpensPlantManagementOrPlantsTheHeldSeed()
        {
            MyFarmPlotLogic plot = Load();
            var block = MyEntities.GetEntityById(8002);
            var use = (MyUseObjectBase)Activator.CreateInstance(MyGameHost.UseObjectTypes["farmplot"], block, "farmplot", new MyModelDummy(), 0u);

            use.Use(UseActionEnum.Manipulate, m_farmer);
            use.Use(UseActionEnum.Manipulate, m_farmer);
            var screen = MyScreenManager.Screens.OfType<MyGuiScreenPlantManagement>().Single();
            var viewModel = Assert.IsType<MyPlantManagementViewModel>(Assert.IsType<PlantManagementView>(screen.View).DataContext);
            Assert.Same(plot, viewModel.FarmPlotLogic);
            Assert.Same(m_farmer.GetInventory(), viewModel.Inventory);
            screen.CloseScreen();
            use.Use(UseActionEnum.Manipulate, m_farmer);
            Assert.Single(MyScreenManager.Screens);

            m_farmer.EquippedSeedItemId = Wheat;
            use.Use(use.PrimaryAction, m_farmer);
            Assert.True(plot.IsPlantPlanted);
        }

        /// <summary>A solar food generator block (its shipped container gives it an inventory, an item producer and a solar panel) makes the shipped definition's item once a minute in full sun,
        /// keeps it in its inventory in the world saved and loaded again, and makes nothing in the dark or on a shaded grid.</summary>
        [Fact]
        public void SolarFoodGeneratorMakesItsItemInSunlight()
        {
            BlockComponentTests.LoadGame();
            MySector.DirectionToSunNormalized = new VRageMath.Vector3(0, 0, -1);
            MyGameHost.LoadWorldXml(@"<MyObjectBuilder_World xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><SectorObjects><Entity xsi:type=""MyObjectBuilder_CubeGrid""><EntityId>8901</EntityId><CubeBlocks>
  <MyObjectBuilder_CubeBlock xsi:type=""MyObjectBuilder_FunctionalBlock""><SubtypeName>SolarFarm</SubtypeName><EntityId>8902</EntityId><Min><X>0</X><Y>0</Y><Z>0</Z></Min></MyObjectBuilder_CubeBlock>
</CubeBlocks></Entity></SectorObjects></MyObjectBuilder_World>");
            MyInventory inventory = MyEntities.GetEntityById(8902).GetInventory();
            var wheat = new MyDefinitionId(typeof(MyObjectBuilder_Component), "Wheat");

            MyGameHost.RunFrames(3700);
            Assert.Equal(1, (int)inventory.GetItemAmount(wheat));
            string saved = MyGameHost.SaveWorldXml();
            BlockComponentTests.LoadGame();
            MyGameHost.LoadWorldXml(saved);
            inventory = MyEntities.GetEntityById(8902).GetInventory();
            Assert.Equal(1, (int)inventory.GetItemAmount(wheat));

            MySector.DirectionToSunNormalized = new VRageMath.Vector3(0, 0, 1);
            MyGameHost.RunFrames(7200);
            MySector.DirectionToSunNormalized = new VRageMath.Vector3(0, 0, -1);
            ((MyCubeGrid)MyEntities.GetEntityById(8901)).IsSolarOccluded = true;
            MyGameHost.RunFrames(7200);
            MySector.DirectionToSunNormalized = new VRageMath.Vector3(0, 1, 0);
            Assert.Equal(1, (int)inventory.GetItemAmount(wheat));
        }
    }
}
