using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Sandbox;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>The start runs a copy of the shipped world for some frames and writes it back with each session component and grid.</summary>
        [Fact]
        public void StartRunsTheShippedWorldAndSavesIt()
        {
            MyGameHost.Reset();
            string dir = Directory.CreateTempSubdirectory().FullName;
            string world = Path.Combine(dir, "World.xml");
            string saved = Path.Combine(dir, "Saved.xml");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", "World.xml"), world);

            Assert.Equal(0, SpaceEngineers.Start.Program.Main(new[] { world, "120", saved }));

            XDocument input = XDocument.Load(world), output = XDocument.Load(saved);
            string[] TypesOf(XDocument doc, string list) =>
                doc.Root.Element(list).Elements().Select(e => (string)e.Attribute(Xsi + "type")).OrderBy(t => t).ToArray();
            Assert.Equal(TypesOf(input, "SessionComponents"), TypesOf(output, "SessionComponents"));
            Assert.Equal(input.Descendants("CubeBlocks").Elements().Count(), output.Descendants("CubeBlocks").Elements().Count());
            Assert.Equal(120, Sandbox.Game.World.MySession.Static.GameplayFrameCounter);
        }

        /// <summary>The world the start saved runs again and keeps the AI ship's mission and the farm plot's growing crop.</summary>
        [Fact]
        public void StartRunsTheWorldItSavedAgain()
        {
            MyGameHost.Reset();
            string dir = Directory.CreateTempSubdirectory().FullName;
            string saved = Path.Combine(dir, "out.xml"), savedAgain = Path.Combine(dir, "out2.xml");
            Assert.Equal(0, SpaceEngineers.Start.Program.Main(new[] { Path.Combine(AppContext.BaseDirectory, "Data", "World.xml"), "600", saved }));
            MyGameHost.Reset();

            Assert.Equal(0, SpaceEngineers.Start.Program.Main(new[] { saved, "300", savedAgain }));

            XDocument output = XDocument.Load(savedAgain);
            Assert.Equal("2700", output.Descendants("PlantGrowthTimeRemainingInFrames").Single().Value);
            Assert.Equal(new[] { "First", "Second" }, output.Descendants("MyObjectBuilder_AutopilotWaypoint").Elements("Name").Select(e => e.Value));
            Assert.Equal("1", output.Descendants("SelectedMission").Single().Value);
        }

        /// <summary>A definition of the shipped file is made by the class its MyDefinitionType attribute names, with its values.</summary>
        [Fact]
        public void ShippedDefinitionsLoadByTheirDefinitionType()
        {
            BlockComponentTests.LoadGame();
            var demo = Sandbox.Definitions.MyDefinitionManager.Static.GetDefinition<SpaceEngineers.Game.Definitions.MyDemoComponentDefinition>(
                new VRage.Game.MyDefinitionId(typeof(Sandbox.ObjectBuilders.Definitions.MyObjectBuilder_DemoComponentDefinition), "Demo"));
            Assert.Equal((0.5f, 3, "demo"), (demo.Float, demo.Int, demo.String));
        }

        [Fact]
        public void StartRefusesAMissingFrameCount()
        {
            Assert.Equal(1, SpaceEngineers.Start.Program.Main(new[] { "World.xml" }));
        }
    }
}
