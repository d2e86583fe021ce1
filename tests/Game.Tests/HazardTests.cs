using Sandbox;
using Sandbox.Definitions;
using Sandbox.Game.Components;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using System.Linq;
using SpaceEngineers.Game.EntityComponents.Blocks;
using SpaceEngineers.Game.SessionComponents;
using VRage.Game;
using VRage.Game.ObjectBuilders.Components;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Utils;
using VRageMath;
using Xunit;

namespace Game.Tests
{
    /// <summary>The hazard exposure component, a block radiation source and the radiation and food stat logic, as the start loads them.</summary>
    public class HazardTests
    {
        /// <summary>A world with the hazard component and a grid at the origin holding a reactor, whose radiation source comes with the block.</summary>
        private static string World(bool enableRadiation) => $@"<MyObjectBuilder_World xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"">
  <Settings><EnableRadiation>{(enableRadiation ? "true" : "false")}</EnableRadiation></Settings>
  <SessionComponents><Component xsi:type=""MyObjectBuilder_HazardExposureComponent""><Definition><TypeId>HazardExposureComponent</TypeId><SubtypeId>Default</SubtypeId></Definition></Component></SessionComponents>
  <SectorObjects><Entity xsi:type=""MyObjectBuilder_CubeGrid""><EntityId>2001</EntityId><GridSizeEnum>Large</GridSizeEnum><CubeBlocks>
    <MyObjectBuilder_CubeBlock xsi:type=""MyObjectBuilder_Reactor""><SubtypeName>LargeBlockReactor</SubtypeName><EntityId>2002</EntityId><Min><X>0</X><Y>0</Y><Z>0</Z></Min></MyObjectBuilder_CubeBlock>
  </CubeBlocks></Entity></SectorObjects>
</MyObjectBuilder_World>";

        /// <summary>Loads the shipped definitions (with a threshold or falloff if given) and the world as the start does, then brings in a player whose character stands at the position.</summary>
        internal static MyCharacter Load(Vector3D position, float? threshold = null, bool squaredFalloff = false, bool enableRadiation = true, string world = null)
        {
            BlockComponentTests.LoadGame();
            if (threshold.HasValue)
                MyDefinitionManager.Static.GetDefinition<MyHazardExposureComponentDefinition>("Default").SourcesIgnoredExposureLowerThreshold = threshold.Value;
            MyDefinitionManager.Static.GetDefinition<MyRadiationSourceEntityComponentDefinition>("Reactor").SquaredFalloff = squaredFalloff;
            MyGameHost.LoadWorldXml(world ?? World(enableRadiation));
            var character = new MyCharacter();
            var stats = new MyObjectBuilder_ComponentContainer.ComponentData { TypeId = nameof(MyCharacterStatComponent), Component = new MyObjectBuilder_CharacterStatComponent { SubtypeName = "Default" } };
            character.Init(new MyObjectBuilder_EntityBase { EntityId = 3001, ComponentContainer = new MyObjectBuilder_ComponentContainer { Components = { stats } } });
            character.PositionComp.SetPosition(position);
            MyEntities.Add(character);
            BlockComponentTests.JoinLocalPlayer(character);
            return character;
        }

        private static MyEntityStat Stat(MyCharacter character, string name)
        {
            Assert.True(character.StatComp.TryGetStat(MyStringHash.GetOrCompute(name), out MyEntityStat stat));
            return stat;
        }

        /// <summary>Five sources share the 100-tick interval, the block source's slot starts at tick 40: a first pick counts one tick, the next one the 100 ticks since.</summary>
        [Fact]
        public void CharacterNearARadiationBlockTakesADose()
        {
            MyCharacter character = Load(new Vector3D(0, 0, 25));

            MyGameHost.RunFrames(141);

            // 6 per second at a quarter of the range away: 4.5 per second, for 1/60 s and then 100/60 s.
            Assert.Equal(4.5f / 60 + 4.5f * 100 / 60, Stat(character, "Radiation").Value, 3);
            Assert.Equal(Stat(character, "Food").MaxValue - 1, Stat(character, "Food").Value, 3);
        }

        [Fact]
        public void ReactorStillRadiatesAfterASaveAndReload()
        {
            BlockComponentTests.LoadGame();
            MyGameHost.LoadWorldXml(World(enableRadiation: true));
            MyCharacter character = Load(new Vector3D(0, 0, 25), world: MyGameHost.SaveWorldXml());

            MyGameHost.RunFrames(141);

            Assert.Equal(4.5f / 60 + 4.5f * 100 / 60, Stat(character, "Radiation").Value, 3);
        }

        [Theory]
        [InlineData(1f, true, 7.5f)]
        [InlineData(0f, false, 0f)]
        public void SmallDosesAreIgnoredAndNothingIsTakenWithRadiationOff(float threshold, bool enableRadiation, float expected)
        {
            MyCharacter character = Load(new Vector3D(0, 0, 25), threshold, enableRadiation: enableRadiation);

            MyGameHost.RunFrames(141);

            Assert.Equal(expected, Stat(character, "Radiation").Value, 3);
        }

        /// <summary>Staggered, the sources take turns each tick: the block source every 5th from tick 2, 136 ticks in all by frame 141.</summary>
        [Theory]
        [InlineData("PlayersAndSourcesStaggered", 4.5f * 136 / 60)]
        [InlineData("NoSuchStrategy", 4.5f / 60 + 4.5f * 100 / 60)]
        public void UpdateStrategyIsChosenByName(string strategy, float expected)
        {
            MyCharacter character = Load(new Vector3D(0, 0, 25));
            MySession.Static.GetComponent<MyHazardExposureComponent>().SetUpdateStrategy(strategy);

            MyGameHost.RunFrames(141);

            Assert.Equal(expected, Stat(character, "Radiation").Value, 3);
        }

        /// <summary>The weather source's slot starts at tick 20: its first pick only finds the weather, the next one takes the 100 ticks since.</summary>
        [Theory]
        [InlineData(0.8f, 4f * 0.8f * 100 / 60)]
        [InlineData(0.4f, 0f)]
        public void WeatherRadiatesFromItsMinimumIntensity(float intensity, float expected)
        {
            MyCharacter character = Load(new Vector3D(0, 0, 100000));
            MyDefinitionManager.Static.AddDefinition(new MyWeatherEffectDefinition { Id = new MyDefinitionId(typeof(MyObjectBuilder_WeatherEffect), "RadiationStorm"), RadiationHazard = new MyWeatherEffectDefinition.RadiationHazardSource { MinWeatherIntensity = 0.5f, RadiationGain = 4 } });
            MySession.Static.GetComponent<MySectorWeatherComponent>().Weathers.Add(new MyObjectBuilder_WeatherEffect { Weather = "RadiationStorm", Position = character.PositionComp.GetPosition(), Radius = 1000, Intensity = intensity });

            MyGameHost.RunFrames(141);

            Assert.Equal(expected, Stat(character, "Radiation").Value, 3);
        }

        /// <summary>The weather health hazard's slot starts at tick 80: it finds the weather, then arms a 1 s timer, then deals its damage unless the character is sheltered.</summary>
        [Theory]
        [InlineData(0, 95f)]
        [InlineData(25, 100f)]
        public void WeatherHurtsAfterItsIntervalUnlessSheltered(int gridsAround, float expectedHealth)
        {
            MyCharacter character = Load(new Vector3D(0, 0, 100000));
            character.ReverbDetectorComp = new MyCharacterReverbDetectorComponent { Grids = gridsAround };
            var hazard = new MyWeatherEffectDefinition.HealthHazardSource { MinWeatherIntensity = 0.5f, DamageIntervalMin = 1, DamageIntervalMax = 1, DamageAmountMin = 5, DamageAmountMax = 5 };
            MyDefinitionManager.Static.AddDefinition(new MyWeatherEffectDefinition { Id = new MyDefinitionId(typeof(MyObjectBuilder_WeatherEffect), "AcidRain"), HealthHazard = hazard });
            MySession.Static.GetComponent<MySectorWeatherComponent>().Weathers.Add(new MyObjectBuilder_WeatherEffect { Weather = "AcidRain", Position = character.PositionComp.GetPosition(), Radius = 1000 });

            MyGameHost.RunFrames(281);

            Assert.Equal(expectedHealth, Stat(character, "Health").Value, 3);
        }

        /// <summary>A planet of radius 1000 with hills up to 100 and an outer limit of 4000; the planetary source's slot starts at tick 0.</summary>
        [Theory]
        [InlineData(1050, null, 6f)]
        [InlineData(2550, null, 1.5f)]
        [InlineData(1075, 0.5f, 1.5f)]
        [InlineData(1025, 0.5f, 0f)]
        public void PlanetRadiatesWithinItsBand(double altitude, float? radiationStartHeight, float expectedPerSecond)
        {
            var center = new Vector3D(0, 0, 100000);
            MyCharacter character = Load(center + new Vector3D(0, altitude, 0));
            var planet = new MyPlanet { EntityId = 5001, Generator = new MyPlanetGeneratorDefinition { RadiationGain = 6, RadiationStartHeight = radiationStartHeight } };
            planet.Provider.Shape.Radius = 1000;
            planet.Provider.Shape.MaxHillHeight = 100;
            planet.PositionComp.SetPosition(center);
            planet.PositionComp.WorldAABB = new BoundingBoxD(center - new Vector3D(4000, 4000, 4000), center + new Vector3D(4000, 4000, 4000));
            MyEntities.Add(planet);

            MyGameHost.RunFrames(101);

            Assert.Equal(expectedPerSecond * 101 / 60, Stat(character, "Radiation").Value, 3);
        }

        /// <summary>Only a character seated in an unpressurized cockpit sees the sun here; the solar source's slot starts at tick 60.</summary>
        [Theory]
        [InlineData(false, 101f / 60)]
        [InlineData(true, 0f)]
        public void SunReachesACharacterInAnOpenCockpit(bool pressurized, float expected)
        {
            MyCharacter character = Load(new Vector3D(0, 0, 100000));
            MyDefinitionManager.Static.AddDefinition(new MyCockpitDefinition { Id = new MyDefinitionId(typeof(MyObjectBuilder_CubeBlock), "Seat"), IsPressurized = pressurized });
            var cockpit = new MyCockpit();
            cockpit.Init(new MyObjectBuilder_CubeBlock { SubtypeName = "Seat" }, null);
            character.UsingEntity = cockpit;

            MyGameHost.RunFrames(161);

            Assert.Equal(expected, Stat(character, "Radiation").Value, 3);
        }

        [Theory]
        [InlineData(false, 25, true, 4.5f)]
        [InlineData(true, 25, true, 3.375f)]
        [InlineData(false, 150, true, 0f)]
        [InlineData(false, 25, false, 0f)]
        public void BlockSourceFadesWithDistanceAndNeedsABuiltBlock(bool squaredFalloff, double distance, bool built, float expected)
        {
            MyCharacter character = Load(new Vector3D(0, 0, distance), squaredFalloff: squaredFalloff);
            var block = (MyCubeBlock)MyEntities.GetEntityById(2002);
            block.SlimBlock.ComponentStack.IsBuilt = built;

            float exposure = block.Components.Get<MyRadiationSourceEntityComponent>().GetCurrentExposure(character.StatComp);

            Assert.Equal(expected, exposure, 3);
        }

        /// <summary>
        /// With each block occlusion strategy chosen on the character stats debug screen, a wall of two armour blocks on the reactor's grid
        /// keeps the dose from a character behind it; one in the open beside the wall, whose ray crosses the grid's box at an empty cell, takes it.
        /// </summary>
        [Theory]
        [InlineData(1, "GridCubeRayQueryAirtight", 0, 25, 0f)]
        [InlineData(1, "GridCubeRayQueryAirtight", 25, 0, 4.5f / 60 + 4.5f * 100 / 60)]
        [InlineData(2, "PhysicsRayCast", 0, 25, 0f)]
        [InlineData(2, "PhysicsRayCast", 25, 0, 4.5f / 60 + 4.5f * 100 / 60)]
        [InlineData(3, "GridCubeRayQuery", 0, 25, 0f)]
        [InlineData(3, "GridCubeRayQuery", 25, 0, 4.5f / 60 + 4.5f * 100 / 60)]
        public void ArmourBlocksShieldFromTheReactorWithEachOcclusionStrategy(int index, string strategy, double x, double z, float expected)
        {
            string wall = @"<MyObjectBuilder_CubeBlock><SubtypeName>LargeBlockArmorBlock</SubtypeName><Min><X>0</X><Y>0</Y><Z>2</Z></Min></MyObjectBuilder_CubeBlock>
    <MyObjectBuilder_CubeBlock><SubtypeName>LargeBlockArmorBlock</SubtypeName><Min><X>1</X><Y>0</Y><Z>2</Z></Min></MyObjectBuilder_CubeBlock>
  </CubeBlocks>";
            MyCharacter character = Load(new Vector3D(x, 0, z), world: World(enableRadiation: true).Replace("</CubeBlocks>", wall));
            var combo = CharacterTests.OpenCharacterStats().Controls.OfType<MyGuiControlCombobox>().Last();
            combo.SelectItemByIndex(index);
            Assert.Equal(strategy, combo.GetSelectedValue().ToString());

            MyGameHost.RunFrames(141);

            Assert.Equal(expected, Stat(character, "Radiation").Value, 3);
        }

        /// <summary>Far from the source, each Update100 damages by the radiation level first and then lets radiation and immunity decay.</summary>
        [Theory]
        [InlineData(90f, 95f, 89f)]
        [InlineData(60f, 100f, 59f)]
        [InlineData(10f, 100f, 9f)]
        public void RadiationDamagesAboveItsDamageLevelAndDecays(float radiation, float expectedHealth, float expectedRadiation)
        {
            MyCharacter character = Load(new Vector3D(0, 0, 100000));
            Stat(character, "Radiation").Value = radiation;

            MyGameHost.RunFrames(100);

            Assert.Equal(expectedHealth, Stat(character, "Health").Value, 3);
            Assert.Equal(expectedRadiation, Stat(character, "Radiation").Value, 3);
        }

        [Theory]
        [InlineData(10f, 97f, 10.5f, false)]
        [InlineData(50f, 100f, 0f, true)]
        public void HungerDamagesAndSlowsBelowItsLevels(float food, float expectedHealth, float expectedDebuff, bool canSprint)
        {
            MyCharacter character = Load(new Vector3D(0, 0, 100000));
            Stat(character, "Food").Value = food;

            MyGameHost.RunFrames(100);

            Assert.Equal(food - 1, Stat(character, "Food").Value, 3);
            Assert.Equal(expectedHealth, Stat(character, "Health").Value, 3);
            Assert.Equal(expectedDebuff, character.SpeedDebuff, 3);
            Assert.Equal(canSprint, character.CanSprint);
        }
    }
}
