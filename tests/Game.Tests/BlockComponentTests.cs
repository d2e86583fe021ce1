using System;
using System.IO;
using System.Linq;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game;
using Sandbox.Game.Components;
using Sandbox.Game.Entities;
using Sandbox.Game.Gui;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using SpaceEngineers.Game.Entities.Blocks;
using SpaceEngineers.Game.EntityComponents.Blocks;
using SpaceEngineers.Game.EntityComponents.GameLogic;
using SpaceEngineers.Game.EntityComponents.GameLogic.Buffs;
using VRage;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.ObjectBuilders.Components;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRageMath;
using Xunit;

namespace Game.Tests
{
    public class BlockComponentTests
    {
        /// <summary>Registers the game and loads the shipped definitions, as the start does.</summary>
        internal static void LoadGame()
        {
            MyGameHost.Reset();
            MyGameHost.RegisterAssembly(typeof(MyMaxHealthBuff).Assembly);
            MyGameHost.LoadDefinitions(Path.Combine(AppContext.BaseDirectory, "Data", "Definitions.xml"));
        }

        internal static string Component(string type, string subtype = "Default", string body = "") =>
            $"<ComponentData><Component xsi:type=\"MyObjectBuilder_{type}\"><SubtypeName>{subtype}</SubtypeName>{body}</Component></ComponentData>";

        /// <summary>Loads a world of one grid (entity 7000) with the given blocks, each "type|id|body".</summary>
        internal static void LoadGrid(params string[] blocks)
        {
            int x = 0;
            string cubes = string.Concat(blocks.Select(b => b.Split('|')).Select(p =>
                $"<MyObjectBuilder_CubeBlock xsi:type=\"MyObjectBuilder_{p[0]}\"><EntityId>{p[1]}</EntityId><Min><X>{x++}</X><Y>0</Y><Z>0</Z></Min>{p[2]}</MyObjectBuilder_CubeBlock>"));
            MyGameHost.LoadWorldXml("<MyObjectBuilder_World xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><SectorObjects>" +
                $"<Entity xsi:type=\"MyObjectBuilder_CubeGrid\"><EntityId>7000</EntityId><GridSizeEnum>Large</GridSizeEnum><CubeBlocks>{cubes}</CubeBlocks></Entity></SectorObjects></MyObjectBuilder_World>");
        }

        internal static string Block(string type, long id, params string[] components) =>
            $"{type}|{id}|<ComponentContainer><Components>{string.Concat(components)}</Components></ComponentContainer>";

        internal static T Get<T>(long entityId) where T : class => MyEntities.GetEntityById(entityId) as T;

        /// <summary>This machine's player joins with a new identity of the name, whose character this is.</summary>
        internal static MyPlayer JoinLocalPlayer(MyCharacter character, string name = "Engineer")
        {
            MyIdentity identity = MySession.Static.Players.CreateNewIdentity(name);
            identity.ChangeCharacter(character);
            return MySession.Static.Players.CreateNewPlayer(identity, new MyPlayer.PlayerId(Sandbox.Game.Multiplayer.Sync.MyId));
        }

        /// <summary>A character that joins with its stats (health 100 of 100) and the given buff at a level.</summary>
        private static MyCharacter LoadCharacter(string buff, int level)
        {
            LoadGame();
            var character = new MyCharacter();
            MyObjectBuilder_ComponentContainer container = new MyObjectBuilder_ComponentContainer();
            container.Components.Add(new MyObjectBuilder_ComponentContainer.ComponentData { Component = new MyObjectBuilder_CharacterStatComponent { SubtypeName = "Default" } });
            var buffBuilder = (MyObjectBuilder_SurvivalBuffBase)MyObjectBuilderSerializer.CreateNewObject(MyDefinitionId.ParseType(buff));
            buffBuilder.SubtypeName = "Default";
            buffBuilder.Level = level;
            container.Components.Add(new MyObjectBuilder_ComponentContainer.ComponentData { Component = buffBuilder });
            character.Init(new MyObjectBuilder_EntityBase { EntityId = 7100, ComponentContainer = container });
            MyEntities.Add(character);
            return character;
        }

        /// <summary>The max health buff raises a full character's maximum to its level's value and keeps it full.</summary>
        [Fact]
        public void MaxHealthBuffRaisesTheMaximumAndKeepsFullHealthFull()
        {
            MyCharacter character = LoadCharacter("MaxHealthBuff", 1);

            Assert.Equal(120f, character.StatComp.Health.MaxValue);
            Assert.Equal(120f, character.StatComp.Health.Value);
        }

        /// <summary>Health that is not full keeps its value under a new maximum; above a lowered maximum it is cut to it.</summary>
        [Theory]
        [InlineData(80f, 2, 80f)]
        [InlineData(140f, 1, 120f)]
        public void MaxHealthBuffKeepsOrClampsHealthThatIsNotFull(float health, int level, float expected)
        {
            MyCharacter character = LoadCharacter("MaxHealthBuff", 2);
            character.StatComp.Health.Value = health;

            character.Components.Get<MyMaxHealthBuff>().Level = level;

            Assert.Equal(expected, character.StatComp.Health.Value);
        }

        /// <summary>The grinding and movement buffs set their multiplier of the character to their level's value.</summary>
        [Fact]
        public void SpeedBuffsSetTheMultipliersOfTheirLevel()
        {
            MyCharacter character = LoadCharacter("GrindingSpeedBuff", 2);
            Assert.Equal(1.5f, character.GrindingSpeedMultiplier);

            character = LoadCharacter("MovementSpeedBuff", 1);
            Assert.Equal(1.1f, character.MovementSpeedMultiplier);
        }

        /// <summary>Oxygen levels a hair apart are the same room state; airtightness is compared exactly.</summary>
        [Fact]
        public void AirVentRoomInfoComparesOxygenWithinATolerance()
        {
            var room = new MyAirVentBlockRoomInfo(true, 0.5f, 0.2f);

            Assert.True(room.Equals(new MyAirVentBlockRoomInfo(true, 0.500001f, 0.2f)));
            Assert.False(room.Equals(new MyAirVentBlockRoomInfo(true, 0.51f, 0.2f)));
            Assert.False(room.Equals(new MyAirVentBlockRoomInfo(false, 0.5f, 0.2f)));
        }

        /// <summary>Random cargo fills the container's inventory from the container type of its definition.</summary>
        [Fact]
        public void RandomCargoFillsTheInventoryFromItsContainerType()
        {
            LoadGame();
            LoadGrid(Block("CargoContainer", 7001, Component("RandomCargoEntityComponent", "Supplies", "<ContainerType>Supplies</ContainerType>")));
            var cargo = Get<MyCargoContainer>(7001);

            cargo.Components.Get<MyRandomCargoEntityComponent>().SpawnRandomCargo();

            MyPhysicalInventoryItem item = Assert.Single(cargo.GetInventory().GetItems());
            Assert.Equal(new MyDefinitionId(typeof(MyObjectBuilder_Component), "SteelPlate"), item.Content.GetId());
            Assert.Equal((MyFixedPoint)10, item.Amount);
        }

        /// <summary>With no conveyor network the produced items go to the block's own inventory; the conveyor flag is saved only when it differs from the definition.</summary>
        [Fact]
        public void ItemProducerPutsItemsIntoTheInventoryAndSavesAChangedConveyorFlag()
        {
            LoadGame();
            LoadGrid(Block("CargoContainer", 7001, Component("ItemProducerComponent")));
            var cargo = Get<MyCargoContainer>(7001);
            var producer = cargo.Components.Get<MyItemProducerComponent>();

            Assert.True(producer.Produce(new MyDefinitionId(typeof(MyObjectBuilder_Component), "SteelPlate"), 5));

            Assert.Equal((MyFixedPoint)5, cargo.GetInventory().GetItems().Single().Amount);
            Assert.Null(((MyObjectBuilder_ItemProducerComponent)producer.Serialize()).UseConveyorSystem);
            producer.UseConveyorSystem = false;
            Assert.False(((MyObjectBuilder_ItemProducerComponent)producer.Serialize()).UseConveyorSystem);
        }

        /// <summary>The "anyone can use" flag loads from the save and is saved back.</summary>
        [Fact]
        public void AccessAnyoneCanUseLoadsAndSavesItsFlag()
        {
            LoadGame();
            LoadGrid(Block("TerminalBlock", 7001, Component("AccessAnyoneCanUse", "Default", "<AnyoneCanUse>true</AnyoneCanUse>")));

            var access = Get<MyTerminalBlock>(7001).Components.Get<IMyAccessAnyoneCanUse>();

            Assert.True(access.AnyoneCanUse);
            Assert.Contains("<AnyoneCanUse>true</AnyoneCanUse>", MyGameHost.SaveWorldXml());
        }

        /// <summary>A block whose grid loses power stops working at the next power check (each 100th frame), and works again once power is back.</summary>
        [Fact]
        public void BlockPowerCheckStopsABlockWithoutPower()
        {
            LoadGame();
            LoadGrid("FunctionalBlock|7001|<SubtypeName>PowerChecked</SubtypeName>");
            var block = Get<MyFunctionalBlock>(7001);
            block.ResourceSink.Init(MyStringHash.GetOrCompute("Utility"), 1f, () => 1f);
            MyGameHost.RunFrames(100);
            Assert.True(block.IsWorking);

            block.CubeGrid.GridSystems.ResourceDistributor.ResourceState = MyResourceStateEnum.NoPower;
            MyGameHost.RunFrames(99);
            Assert.True(block.IsWorking);
            MyGameHost.RunFrames(1);
            Assert.False(block.IsWorking);

            block.CubeGrid.GridSystems.ResourceDistributor.ResourceState = MyResourceStateEnum.Ok;
            MyGameHost.RunFrames(100);
            Assert.True(block.IsWorking);
        }

        /// <summary>The conveyor end pulls only by its definition's filter, for the block's owner and inventory; without a push filter it pushes through an empty one.</summary>
        [Fact]
        public void ConveyorEndpointReportsItsPullAndPushInformation()
        {
            LoadGame();
            LoadGrid("CargoContainer|7001|<SubtypeName>ConveyorContainer</SubtypeName><Owner>42</Owner>");
            var cargo = Get<MyCargoContainer>(7001);
            var endpoint = cargo.Components.Get<MyConveyorEndpointComponent>();

            var pull = endpoint.GetPullInformation();
            Assert.Equal(42, pull.OwnerID);
            Assert.Same(cargo.GetInventory(), pull.Inventory);
            Assert.Contains(new MyDefinitionId(MyDefinitionId.ParseType("Ore"), "Ice"), pull.Constraint.ConstrainedIds);
            Assert.True(endpoint.AllowSelfPulling());
            Assert.Equal("Empty constraint", endpoint.GetPushInformation().Constraint.Description);
        }

        /// <summary>A solar panel of the shipped block type (facing its block's forward), in the world saved and loaded again; the sun's direction is set before the frames run.</summary>
        private static MyNewSolarGameLogicComponent LoadSolarPanel(Vector3 directionToSun, bool occluded, string forward)
        {
            LoadGame();
            LoadGrid($"FunctionalBlock|7001|<SubtypeName>SolarPanel</SubtypeName><BlockOrientation Forward=\"{forward}\" Up=\"Up\" />");
            string saved = MyGameHost.SaveWorldXml();
            LoadGame();
            MySession.Static.RegisterComponent(new MySectorWeatherComponent());
            MySector.DirectionToSunNormalized = directionToSun;
            MyGameHost.LoadWorldXml(saved);
            Get<MyCubeGrid>(7000).IsSolarOccluded = occluded;
            return Get<MyFunctionalBlock>(7001).Components.Get<MyNewSolarGameLogicComponent>();
        }

        /// <summary>
        /// After a reload the panel gives the share of its full output that the sun's angle allows; a shaded grid gives none, nor a panel turned away
        /// from the sun, while one turned toward it gives all; the world saves the block's orientation back.
        /// </summary>
        [Theory]
        [InlineData(0f, 0.6f, -0.8f, false, "Forward", 0.8f)]
        [InlineData(0f, 0f, -1f, true, "Forward", 0f)]
        [InlineData(0f, 0f, 1f, false, "Forward", 0f)]
        [InlineData(0f, 0f, 1f, false, "Backward", 1f)]
        public void SolarPanelOutputFollowsTheSun(float x, float y, float z, bool occluded, string forward, float expected)
        {
            MyNewSolarGameLogicComponent solar = LoadSolarPanel(new Vector3(x, y, z), occluded, forward);

            MyGameHost.RunFrames(100);

            Assert.Equal(expected, solar.MaxOutput, 3);
            Assert.Contains($"<BlockOrientation Forward=\"{forward}\" Up=\"Up\" />", MyGameHost.SaveWorldXml());
        }

        /// <summary>Facing the sun overhead, a panel is shaded by an armour block of its own grid 7.5 m above it, not by one 7.5 m below it.</summary>
        [Theory]
        [InlineData(3, 0f)]
        [InlineData(-3, 1f)]
        public void SolarPanelIsShadedByABlockOfItsOwnGridAbove(int armourY, float expected)
        {
            LoadGame();
            MySession.Static.RegisterComponent(new MySectorWeatherComponent());
            MySector.DirectionToSunNormalized = Vector3.Up;
            MyGameHost.LoadWorldXml("<MyObjectBuilder_World xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><SectorObjects><Entity xsi:type=\"MyObjectBuilder_CubeGrid\"><EntityId>7000</EntityId><GridSizeEnum>Large</GridSizeEnum><CubeBlocks>" +
                "<MyObjectBuilder_CubeBlock xsi:type=\"MyObjectBuilder_FunctionalBlock\"><SubtypeName>SolarPanel</SubtypeName><EntityId>7001</EntityId><BlockOrientation Forward=\"Up\" Up=\"Backward\" /></MyObjectBuilder_CubeBlock>" +
                $"<MyObjectBuilder_CubeBlock><SubtypeName>LargeBlockArmorBlock</SubtypeName><Min><X>0</X><Y>{armourY}</Y><Z>0</Z></Min></MyObjectBuilder_CubeBlock></CubeBlocks></Entity></SectorObjects></MyObjectBuilder_World>");

            MyGameHost.RunFrames(100);

            Assert.Equal(expected, Get<MyFunctionalBlock>(7001).Components.Get<MyNewSolarGameLogicComponent>().MaxOutput, 3);
        }

        /// <summary>A block's particle effect plays while the block works and stops when it is switched off.</summary>
        [Fact]
        public void ParticleEffectPlaysWhileTheBlockWorks()
        {
            LoadGame();
            LoadGrid("FunctionalBlock|7001|<SubtypeName>SmokeStack</SubtypeName>");
            var block = Get<MyFunctionalBlock>(7001);
            Assert.Equal("Smoke", Assert.Single(MyParticlesManager.Effects).Name);

            block.Enabled = false;
            Assert.Empty(MyParticlesManager.Effects);

            block.Enabled = true;
            Assert.Single(MyParticlesManager.Effects);
        }

        /// <summary>Switching sun tracking on aims the turret controller 1000 m along the sun's direction from its direction block and starts its timer; off stops the timer.</summary>
        [Fact]
        public void SunTrackingAimsTheTurretControllerAtTheSun()
        {
            LoadGame();
            MySector.DirectionToSunNormalized = new Vector3(0f, 1f, 0f);
            LoadGrid(Block("TurretControlBlock", 7001, Component("SunTrackingComponent", "Default", "<SunTrackingEnabled>false</SunTrackingEnabled>")), "TerminalBlock|7002|");
            var controller = Get<Sandbox.Game.Weapons.MyTurretControlBlock>(7001);
            controller.DirectionSource = Get<MyTerminalBlock>(7002);
            controller.DirectionSource.WorldMatrix = MatrixD.CreateTranslation(new Vector3D(5, 0, 0));
            var tracker = controller.Components.Get<MySunTrackingComponent>();

            tracker.IsSunTrackerEnabled = true;

            Assert.Equal(new Vector3D(5, 1000, 0), controller.TargetingSystem.TargetPrediction.TargetPosition);
            Assert.False(controller.TargetingSystem.TargetPrediction.UsePrediction);
            Assert.Equal(100u, controller.TimerTick);
            tracker.IsSunTrackerEnabled = false;
            Assert.Equal(0u, controller.TimerTick);
        }

        /// <summary>The random movement component makes the model's subpart of its name a randomly moving one, drawn by the moving subparts render, and takes it over when the model loads.</summary>
        [Fact]
        public void RandomMovementTakesOverItsNamedSubpart()
        {
            LoadGame();
            LoadGrid(Block("FunctionalBlock", 7001, Component("RandomMovementSubpartComponent")));
            var block = Get<MyFunctionalBlock>(7001);
            var movement = block.Components.Get<MyRandomMovementSubpartComponent>();

            Assert.IsType<SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMovingSubparts>(block.Render);
            Assert.Null(block.InstantiateSubpartOverrideFunc(new MyModelDummy { Name = "subpart_Door" }, default));
            MyEntitySubpart fan = block.InstantiateSubpartOverrideFunc(new MyModelDummy { Name = "subpart_Fan" }, default);
            Assert.NotNull(fan);

            block.Subparts["Fan"] = fan;
            block.RefreshModels();
            Assert.Same(fan, movement.Subpart);
            Assert.False(fan.NeedsWorldMatrix);
        }

        /// <summary>An emotion controller (7001) that shows its emotions on its own screen.</summary>
        private static MyEmotionControllerBlock LoadEmotionController()
        {
            LoadGame();
            LoadGrid("EmotionControllerBlock|7001|<SubtypeName>EmotionController</SubtypeName><ComponentContainer><Components>" +
                Component("EmotionControllerComponent", "EmotionController", "<SelectedLCDsIds><long>7001</long></SelectedLCDsIds>") + "</Components></ComponentContainer>");
            MyGameHost.RunFrames(1);
            return Get<MyEmotionControllerBlock>(7001);
        }

        /// <summary>Choosing an emotion shows its texture on the controller's screens and saves it.</summary>
        [Fact]
        public void EmotionControllerShowsTheChosenEmotion()
        {
            MyEmotionControllerBlock controller = LoadEmotionController();

            controller.Components.Get<MyEmotionControllerComponent>().ChangeToTexture(new MyDefinitionId(typeof(MyObjectBuilder_LCDTextureDefinition), "Happy"));

            Assert.Equal("Happy", Assert.Single(controller.PanelComponent.SelectedTexturesToDraw).Id.SubtypeName);
            Assert.Equal("Textures\\emotes\\happy.dds", controller.PanelComponent.RenderTexture);
            Assert.Contains("<SelectedEmotionSubtype>Happy</SelectedEmotionSubtype>", MyGameHost.SaveWorldXml());
        }

        /// <summary>An emotion without a texture shows the screen's default texture (Online), also after the grid's power is cut and comes back, not the emotion chosen before.</summary>
        [Fact]
        public void EmotionWithoutATextureShowsTheDefaultTextureThroughAPowerCut()
        {
            MyEmotionControllerBlock controller = LoadEmotionController();
            var emotions = controller.Components.Get<MyEmotionControllerComponent>();
            emotions.ChangeToTexture(new MyDefinitionId(typeof(MyObjectBuilder_LCDTextureDefinition), "Happy"));
            emotions.ChangeToTexture(new MyDefinitionId(typeof(MyObjectBuilder_LCDTextureDefinition), "Angry"));
            Assert.Equal("Online", Assert.Single(controller.PanelComponent.SelectedTexturesToDraw).Id.SubtypeName);

            controller.CubeGrid.GridSystems.ResourceDistributor.ResourceState = MyResourceStateEnum.NoPower;
            controller.CubeGrid.GridSystems.ResourceDistributor.ResourceState = MyResourceStateEnum.Ok;
            Assert.Equal("Textures\\Lcd\\online.dds", controller.PanelComponent.RenderTexture);
            Assert.Contains("<SelectedEmotionSubtype>Angry</SelectedEmotionSubtype>", MyGameHost.SaveWorldXml());
        }

        /// <summary>A controller without an emotion shows the default texture of its state (Online, Offline when switched off) and keeps no emotion; one with an emotion blanks its screen when switched off.</summary>
        [Fact]
        public void EmotionControllerShowsOfflineOrBlanksItsScreenWhenSwitchedOff()
        {
            MyEmotionControllerBlock controller = LoadEmotionController();
            Assert.Equal("Textures\\Lcd\\online.dds", controller.PanelComponent.RenderTexture);
            controller.Enabled = false;
            Assert.Equal("Textures\\Lcd\\offline.dds", controller.PanelComponent.RenderTexture);
            Assert.DoesNotContain("<SelectedEmotionSubtype>O", MyGameHost.SaveWorldXml());

            controller.Enabled = true;
            controller.Components.Get<MyEmotionControllerComponent>().ChangeToTexture(new MyDefinitionId(typeof(MyObjectBuilder_LCDTextureDefinition), "Sad"));
            controller.Enabled = false;
            Assert.Equal("EMPTY", controller.PanelComponent.RenderTexture);
        }

        /// <summary>
        /// The grid's power state goes out and comes back (as the host's power system would set it): the emotion controller stops and shows
        /// Offline (Online again after), blanking its screen once it has an emotion, the flight movement block (powered by its AI block power) stops, and both work
        /// again with the grid's power, the controller showing its emotion again.
        /// </summary>
        [Fact]
        public void GridPowerLossStopsTheEmotionControllerAndTheAiBlockUntilPowerReturns()
        {
            LoadGame();
            LoadGrid("EmotionControllerBlock|7001|<SubtypeName>EmotionController</SubtypeName><ComponentContainer><Components>" +
                Component("EmotionControllerComponent", "EmotionController", "<SelectedLCDsIds><long>7001</long></SelectedLCDsIds>") + "</Components></ComponentContainer>", "FlightMovementBlock|7002|<SubtypeName>AI</SubtypeName>" +
                "<ComponentContainer><Components>" + Component("AiBlockComponent", "Movement") + "</Components></ComponentContainer>");
            MyGameHost.RunFrames(1);
            var controller = Get<MyEmotionControllerBlock>(7001);
            var flight = Get<MyFlightMovementBlock>(7002);
            var changes = new System.Collections.Generic.List<bool>();
            controller.CubeGrid.GridSystems.GridPowerStateChanged += (gridId, powered, name) => changes.Add(powered);
            Assert.True(controller.IsWorking && flight.IsWorking && flight.IsPowered);

            controller.CubeGrid.GridSystems.ResourceDistributor.ResourceState = MyResourceStateEnum.NoPower;
            Assert.False(controller.IsWorking);
            Assert.Equal("Textures\\Lcd\\offline.dds", controller.PanelComponent.RenderTexture);
            Assert.False(flight.IsWorking || flight.IsPowered);

            controller.CubeGrid.GridSystems.ResourceDistributor.ResourceState = MyResourceStateEnum.Ok;
            Assert.True(controller.IsWorking && flight.IsWorking && flight.IsPowered);
            Assert.Equal(new[] { false, true }, changes);
            Assert.Equal("Textures\\Lcd\\online.dds", controller.PanelComponent.RenderTexture);

            controller.Components.Get<MyEmotionControllerComponent>().ChangeToTexture(new MyDefinitionId(typeof(MyObjectBuilder_LCDTextureDefinition), "Happy"));
            controller.CubeGrid.GridSystems.ResourceDistributor.ResourceState = MyResourceStateEnum.NoPower;
            Assert.Equal("EMPTY", controller.PanelComponent.RenderTexture);
            controller.CubeGrid.GridSystems.ResourceDistributor.ResourceState = MyResourceStateEnum.Ok;
            Assert.Equal("Textures\\emotes\\happy.dds", controller.PanelComponent.RenderTexture);
        }

        /// <summary>Using the maintenance panel's detector opens its cover and using it again closes it; the block is drawn by the panel's render and its cover subpart turns.</summary>
        [Fact]
        public void MaintenancePanelOpensAndClosesWhenUsed()
        {
            LoadGame();
            LoadGrid(Block("FunctionalBlock", 7001, Component("MaintenancePanelComponent")));
            var block = Get<MyFunctionalBlock>(7001);
            var panel = block.Components.Get<MyMaintenancePanelComponent>();
            var useObject = (VRage.Game.Entity.UseObject.MyUseObjectBase)Activator.CreateInstance(MyGameHost.UseObjectTypes["maintenance"],
                block, "detector_maintenance", new MyModelDummy { Name = "detector_maintenance" }, 1u);
            var user = new MyCharacter();

            Assert.IsType<SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMaintenancePanel>(block.Render);
            Assert.IsType<SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMaintenancePanel.MyPanelCoverRenderComponentRotationOpening>(
                block.InstantiateSubpartOverrideFunc(new MyModelDummy { Name = "subpart_Cover" }, default).Render);

            useObject.Use(VRage.Game.Entity.UseObject.UseActionEnum.Manipulate, user);
            Assert.Equal(Sandbox.ModAPI.Ingame.DoorStatus.Opening, panel.Status);
            Assert.Contains("<Open>true</Open>", MyGameHost.SaveWorldXml());

            useObject.Use(VRage.Game.Entity.UseObject.UseActionEnum.Manipulate, user);
            Assert.Equal(Sandbox.ModAPI.Ingame.DoorStatus.Closing, panel.Status);
        }

        /// <summary>A panel saved open comes back opening.</summary>
        [Fact]
        public void SavedOpenMaintenancePanelReloadsOpening()
        {
            LoadGame();
            LoadGrid(Block("FunctionalBlock", 7001, Component("MaintenancePanelComponent", body: "<Open>true</Open>")));

            MyGameHost.RunFrames(1);

            Assert.Equal(Sandbox.ModAPI.Ingame.DoorStatus.Opening, Get<MyFunctionalBlock>(7001).Components.Get<MyMaintenancePanelComponent>().Status);
        }

        /// <summary>A sub model sits at its dummy of the block's model, scaled, turned about Y by a whole step of its definition's divisions; it is saved with its file and scale.</summary>
        [Fact]
        public void SubModelSitsAtItsDummyScaledAndTurned()
        {
            LoadGame();
            LoadGrid(Block("FunctionalBlock", 7001, Component("SubModelComponent")));
            var block = Get<MyFunctionalBlock>(7001);
            block.Render.GetModel().Dummies["plant"] = new MyModelDummy { Name = "plant", Matrix = (Matrix)MatrixD.CreateTranslation(new Vector3D(1, 2, 3)) };
            var subModel = block.Components.Get<MySubModelComponent>();

            subModel.SetModel("Models\\Plant.mwm", 2f, applyRandomRotationAroundY: false);
            Assert.Equal(new Vector3(2, 4, 6), subModel.SubModelOffset.Value.Translation);

            subModel.SetModel("Models\\Plant.mwm", 2f);
            Vector3 turned = subModel.SubModelOffset.Value.Translation;
            Assert.Equal(4f, turned.Y, 3);
            Assert.Contains(new[] { new Vector3(2, 4, 6), new Vector3(6, 4, -2), new Vector3(-2, 4, -6), new Vector3(-6, 4, 2) }, v => Vector3.Distance(v, turned) < 0.001f);
            Assert.Contains("<ModelAssetPath>Models\\Plant.mwm</ModelAssetPath>", MyGameHost.SaveWorldXml());
        }

        /// <summary>A light loads its saved settings held within its definition's ranges, takes the defaults for those not saved (and the colour of a large grid's light), and saves them back;
        /// a value set through its sync (as its terminal actions set it) is read back, and after a reload too.</summary>
        [Fact]
        public void LightingKeepsItsSettingsWithinTheDefinitionsRanges()
        {
            LoadGame();
            LoadGrid(Block("FunctionalBlock", 7001, Component("LightingComponent", "Default", "<Radius>100</Radius><BlinkLength>40</BlinkLength>")));
            var light = Get<MyFunctionalBlock>(7001).Components.Get<MyLightingComponent>();

            Assert.Equal(10f, light.Radius);
            Assert.Equal(1f, light.Falloff);
            Assert.Equal(new Color(255, 255, 222), light.Color);
            Assert.Equal((1.5f, 40f), (light.Intensity, light.BlinkLength));
            light.BlinkIntervalSecondsSync.Value = 12;
            Assert.Equal(12f, light.BlinkIntervalSeconds);
            string saved = MyGameHost.SaveWorldXml();
            Assert.Contains("<Radius>10</Radius>", saved);
            Assert.Contains("<BlinkLength>40</BlinkLength>", saved);
            Assert.Contains("<Intensity>1.5</Intensity>", saved);

            LoadGame();
            MyGameHost.LoadWorldXml(saved);
            light = Get<MyFunctionalBlock>(7001).Components.Get<MyLightingComponent>();
            Assert.Equal((1.5f, 40f, 12f), (light.Intensity, light.BlinkLength, light.BlinkIntervalSeconds));
        }

        /// <summary>A lamp's terminal lists its light's controls; its radius, intensity and blink interval set by control, by step action and by the
        /// actions with parameters (a single or a double) are what it reads (a value past its definition's range is refused), and after a save and reload too.</summary>
        [Fact]
        public void LampTerminalControlsAndActionsSetItsLight()
        {
            LoadGame();
            LoadGrid(Block("FunctionalBlock", 7001, Component("LightingComponent")));
            var lamp = Get<MyFunctionalBlock>(7001);
            var light = lamp.Components.Get<MyLightingComponent>();
            var controls = MyTerminalControlFactory.GetControls(typeof(MyFunctionalBlock)).OfType<MyTerminalControl<MyFunctionalBlock>>().Where(c => c.Visible?.Invoke(lamp) != false);
            Assert.Subset(controls.Select(c => c.Id).ToHashSet(), new[] { "Color", "Radius", "Intensity", "Falloff", "Offset", "BlinkInterval", "BlinkLength", "BlinkOffset" }.ToHashSet());

            var radius = (MyTerminalControlSlider<MyFunctionalBlock>)controls.Single(c => c.Id == "Radius");
            radius.Setter(lamp, 5);
            radius.Setter(lamp, 50);
            Assert.Equal(5f, light.Radius);
            MyTerminalControlFactory.GetAction(typeof(MyFunctionalBlock), "IncreaseIntensity").Apply(lamp);
            Assert.Equal(1.725f, light.Intensity, 3);
            foreach ((string id, object value) in new[] { ("SetRadius", (object)7.0), ("SetBlinkInterval", 2.5f) })
            {
                var action = (MyTerminalAction<MyFunctionalBlock>)MyTerminalControlFactory.GetAction(typeof(MyFunctionalBlock), id);
                action.Parameters[0] = Sandbox.ModAPI.Ingame.TerminalActionParameter.Get(value);
                action.Apply(lamp);
            }
            Assert.Equal((7f, 2.5f), (light.Radius, light.BlinkIntervalSeconds));
            var setColor = (MyTerminalAction<MyFunctionalBlock>)MyTerminalControlFactory.GetAction(typeof(MyFunctionalBlock), "SetColor");
            for (int i = 0; i < 3; i++)
                setColor.Parameters[i] = Sandbox.ModAPI.Ingame.TerminalActionParameter.Get((long)(i * 100));
            setColor.Apply(lamp);
            Assert.Equal(new VRageMath.Color(0, 100, 200), light.Color);

            string saved = MyGameHost.SaveWorldXml();
            LoadGame();
            MyGameHost.LoadWorldXml(saved);
            light = Get<MyFunctionalBlock>(7001).Components.Get<MyLightingComponent>();
            Assert.Equal((7f, 1.725f, 2.5f), (light.Radius, light.Intensity, light.BlinkIntervalSeconds));
        }

        /// <summary>A block's power storage fills from its sink by 5% of its capacity a second; one that cannot store leaks its definition's share each 100th frame.</summary>
        [Fact]
        public void ResourceStorageFillsAndLeaks()
        {
            LoadGame();
            LoadGrid("FunctionalBlock|7001|<SubtypeName>Battery</SubtypeName>");
            var battery = Get<MyFunctionalBlock>(7001);
            var storage = battery.Components.Get<MyResourceStorageComponent>();

            MyGameHost.RunFrames(60);
            Assert.Equal(0.05, storage.FilledRatio, 3);

            battery.Enabled = false;
            MyGameHost.RunFrames(39);
            Assert.Equal(0.05, storage.FilledRatio, 3);
            MyGameHost.RunFrames(1);
            Assert.Equal(0.04, storage.FilledRatio, 3);
        }

        /// <summary>A battery stops charging while its grid's power is cut, and charges again once the power returns.</summary>
        [Fact]
        public void ResourceStorageChargesAgainAfterAPowerCut()
        {
            LoadGame();
            LoadGrid("FunctionalBlock|7001|<SubtypeName>Battery</SubtypeName>");
            var battery = Get<MyFunctionalBlock>(7001);
            var storage = battery.Components.Get<MyResourceStorageComponent>();
            MyGameHost.RunFrames(60);

            battery.CubeGrid.GridSystems.ResourceDistributor.ResourceState = MyResourceStateEnum.NoPower;
            MyGameHost.RunFrames(60);
            Assert.Equal(0.05, storage.FilledRatio, 3);

            battery.CubeGrid.GridSystems.ResourceDistributor.ResourceState = MyResourceStateEnum.Ok;
            MyGameHost.RunFrames(60);
            Assert.Equal(0.1, storage.FilledRatio, 3);
        }

        /// <summary>The animation speed component boosts its rotating subpart by the share of the power its block gets; changes under 1% of the need leave it.</summary>
        [Fact]
        public void AnimationSpeedFollowsThePowerTheBlockGets()
        {
            LoadGame();
            LoadGrid(Block("FunctionalBlock", 7001, Component("RotatingSubpartComponent", "Fan")) + "<SubtypeName>Fan</SubtypeName>");
            var block = Get<MyFunctionalBlock>(7001);
            float required = 1f;
            block.ResourceSink.Init(MyStringHash.GetOrCompute("Utility"), 2f, () => required);
            MyGameHost.RunFrames(1);
            var fan = block.Components.Get<MyRotatingSubpartComponent>();

            block.ResourceSink.Update();
            Assert.Equal((0.5f, 2f), (fan.SpeedRatio, fan.BoostSpeed));

            required = 1.005f;
            block.ResourceSink.Update();
            Assert.Equal(0.5f, fan.SpeedRatio);

            required = 2f;
            block.ResourceSink.Update();
            Assert.Equal(1f, fan.SpeedRatio);
        }
    }
}
