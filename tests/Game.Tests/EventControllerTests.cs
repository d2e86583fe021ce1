using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sandbox;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.World;
using Sandbox.ModAPI.Ingame;
using SpaceEngineers.Game.Entities.Blocks;
using SpaceEngineers.Game.ModAPI.Ingame;
using Xunit;
using static Game.Tests.BlockComponentTests;

namespace Game.Tests
{
    public class EventControllerTests
    {
        /// <summary>
        /// A grid (7000) with two stopped pistons (5001, 5002), two functional blocks (5004, 5005, the latter with a
        /// full capacitor), a full gas tank (5006), two pairs each of rotors (5007, 5008, at -0.5 rad, detached), of their tops (5009,
        /// 5010), unconnected connectors (5011, 5012), unlocked landing gears (5013, 5014), merge blocks (5015, 5016), idle thrusters (5017,
        /// 5018) and empty cockpits (5019, 5020), and an event controller (5003) watching the selected blocks with the selected event; its
        /// toolbar switches block 5004 off from slot 0 and on from slot 1. The selection is resolved by the first frames.
        /// </summary>
        private static (MyEventControllerBlock, List<int>) LoadController(int selectedEvent, bool lowerOrEqual, bool andMode, params long[] selected) =>
            LoadController(selectedEvent, lowerOrEqual, andMode, "", selected);

        /// <summary>The same, the controller saved with the given components (an event's own settings).</summary>
        private static (MyEventControllerBlock, List<int>) LoadController(int selectedEvent, bool lowerOrEqual, bool andMode, string components, params long[] selected)
        {
            LoadGame();
            string controller = "<SubtypeName>EventControllerBlock</SubtypeName>" +
                "<Toolbar><Slots><Slot><Index>0</Index><Data xsi:type=\"MyObjectBuilder_ToolbarItemTerminalBlock\"><BlockEntityId>5004</BlockEntityId><_Action>OnOff_Off</_Action></Data></Slot>" +
                "<Slot><Index>1</Index><Data xsi:type=\"MyObjectBuilder_ToolbarItemTerminalBlock\"><BlockEntityId>5004</BlockEntityId><_Action>OnOff_On</_Action></Data></Slot></Slots></Toolbar>" +
                $"<Threshold>0.5</Threshold><ANDGate>{(andMode ? "true" : "false")}</ANDGate><ConditionInvert>{(lowerOrEqual ? "true" : "false")}</ConditionInvert>" +
                "<SelectedBlocks>" + string.Concat(selected.Select(id => $"<long>{id}</long>")) + $"</SelectedBlocks><SelectedEvent>{selectedEvent}</SelectedEvent>" +
                $"<ComponentContainer><Components>{components}</Components></ComponentContainer>";
            string piston = "<SubtypeName>LargePistonBase</SubtypeName><Enabled>false</Enabled>";
            LoadGrid($"PistonBase|5001|{piston}", $"PistonBase|5002|{piston}", $"EventControllerBlock|5003|{controller}", "FunctionalBlock|5004|",
                Block("FunctionalBlock", 5005, Component("EntityCapacitorComponent", body: "<StoredPowerRatio>1</StoredPowerRatio>")), "GasTank|5006|<FilledRatio>1</FilledRatio>",
                "MotorStator|5007|<Angle>-0.5</Angle>", "MotorStator|5008|<Angle>-0.5</Angle>", "MotorRotor|5009|", "MotorRotor|5010|", "ShipConnector|5011|",
                "ShipConnector|5012|", "LandingGear|5013|", "LandingGear|5014|", "MergeBlock|5015|", "MergeBlock|5016|", "Thrust|5017|", "Thrust|5018|",
                "Cockpit|5019|", "Cockpit|5020|");
            var block = Get<MyEventControllerBlock>(5003);
            var slots = new List<int>();
            block.ActionTriggered += slots.Add;
            MyGameHost.RunFrames(10);
            return (block, slots);
        }

        private static void MovePiston(long entityId, float position) => Get<MyPistonBase>(entityId).CurrentPosition = position;

        /// <summary>The start saves the world and runs it again; the slots the reloaded controller runs from then on.</summary>
        private static List<int> RunAgainThroughTheStart()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            string world = Path.Combine(dir, "World.xml"), saved = Path.Combine(dir, "Saved.xml");
            MyGameHost.SaveWorld(world);
            MyGameHost.Reset();
            Assert.Equal(0, SpaceEngineers.Start.Program.Main(new[] { world, "10", saved }));
            var slots = new List<int>();
            Get<MyEventControllerBlock>(5003).ActionTriggered += slots.Add;
            return slots;
        }

        /// <summary>In the shipped world the extending piston passes half its travel after a second, and only then the controller switches the lamp off.</summary>
        [Fact]
        public void ShippedControllerSwitchesTheLampOffOnceThePistonPassesTheThreshold()
        {
            LoadGame();
            MyGameHost.LoadWorld(Path.Combine(AppContext.BaseDirectory, "Data", "World.xml"));
            var lamp = Get<MyFunctionalBlock>(4002);

            MyGameHost.RunFrames(55);
            Assert.True(Get<MyPistonBase>(4001).NormalizedPosition < 0.5f);
            Assert.True(lamp.Enabled);

            MyGameHost.RunFrames(10);
            Assert.False(lamp.Enabled);
        }

        /// <summary>At or above the threshold is met by slot 0 and left by slot 1; the lower-or-equal condition swaps them. Moves that stay on one side fire nothing.</summary>
        [Theory]
        [InlineData(false, 0, 1)]
        [InlineData(true, 1, 0)]
        public void ThresholdCrossingFiresTheSlotOfTheCondition(bool lowerOrEqual, int upSlot, int downSlot)
        {
            var (_, slots) = LoadController(17, lowerOrEqual, false, 5001);
            MovePiston(5001, 4f);
            Assert.Empty(slots);
            MovePiston(5001, 6f);
            MovePiston(5001, 8f);
            Assert.Equal(new[] { upSlot }, slots);
            MovePiston(5001, 2f);
            Assert.Equal(new[] { upSlot, downSlot }, slots);
        }

        /// <summary>With several blocks, OR fires slot 0 for each block that meets the condition and slot 1 once none does; AND fires slot 0 once all do and slot 1 for each block that leaves it.</summary>
        [Theory]
        [InlineData(false, new[] { 0 }, new[] { 0, 0, 1 })]
        [InlineData(true, new int[0], new[] { 0, 1, 1 })]
        public void SeveralBlocksFollowTheAndOrOrRule(bool andMode, int[] afterFirstUp, int[] afterBothDownAgain)
        {
            var (_, slots) = LoadController(17, false, andMode, 5001, 5002);
            MovePiston(5001, 6f);
            Assert.Equal(afterFirstUp, slots);
            MovePiston(5002, 6f);
            MovePiston(5001, 2f);
            MovePiston(5002, 2f);
            Assert.Equal(afterBothDownAgain, slots);
        }

        /// <summary>A controller that is off fires nothing; switched on again, it fires for the crossing it missed.</summary>
        [Fact]
        public void ControllerSwitchedOnFiresTheCrossingItMissed()
        {
            var (block, slots) = LoadController(17, false, false, 5001);
            block.Enabled = false;
            MovePiston(5001, 6f);
            Assert.Empty(slots);
            block.Enabled = true;
            Assert.Equal(new[] { 0 }, slots);
        }

        /// <summary>
        /// An event on the controller's own grid (natural gravity against its 0.5 g threshold) fires as the host moves the grid toward a
        /// planet (radius 1000 m, pulling within 5 km) past the threshold, and back out of its gravity, with no block selected.
        /// </summary>
        [Fact]
        public void GridEventFiresAsTheHostMovesTheGridThroughAPlanetsGravity()
        {
            var (block, slots) = LoadController(16, false, false);
            var planet = new MyPlanet { EntityId = 2001 };
            planet.Provider.Shape.Radius = 1000;
            planet.Components.Add(new Sandbox.Game.Entities.Planet.MyGravityProviderComponent { GravityLimit = 5000 });
            MyEntities.Add(planet);
            void MoveGrid(double distance) => block.CubeGrid.PositionComp.SetPosition(new VRageMath.Vector3D(0, distance, 0));

            MoveGrid(2000);
            Assert.Empty(slots);
            MoveGrid(1200);
            MoveGrid(6000);
            Assert.Equal(new[] { 0, 1 }, slots);
            Assert.Equal(VRageMath.Vector3.Zero, block.CubeGrid.NaturalGravity);
        }

        /// <summary>
        /// A controller watching its grid's height above the surface (at most 500 m) near a planet of radius 1000 reads the height from the
        /// planet: as the host moves the grid down from 1500 m to 300 m it runs slot 0, and back up to 1000 m slot 1 (the first move, from a height
        /// the event has not yet sampled, is left aside).
        /// </summary>
        [Fact]
        public void SurfaceHeightEventFiresAsTheGridCrossesItsHeightNearAPlanet()
        {
            var (block, slots) = LoadController(21, true, false, Component("EventSurfaceHeight", "EventControllerBlock", "<Height>500</Height>"));
            var planet = new Sandbox.Game.Entities.MyPlanet { EntityId = 2001 };
            planet.Provider.Shape.Radius = 1000;
            planet.PositionComp.SetPosition(new VRageMath.Vector3D(0, -5000, 0));
            MyEntities.Add(planet);
            void MoveGrid(double height) => block.CubeGrid.PositionComp.SetPosition(new VRageMath.Vector3D(0, height - 4000, 0));

            MoveGrid(2000);
            slots.Clear();
            MoveGrid(1500);
            Assert.Empty(slots);
            MoveGrid(300);
            Assert.Equal(new[] { 0 }, slots);
            MoveGrid(1000);
            Assert.Equal(new[] { 0, 1 }, slots);
        }

        /// <summary>
        /// A grid that a stranger (2) owns most of: the controller of identity 1 (shared with its faction), watching its piston, switches off from
        /// slots 0, 2, 4 and 6 its owner's lamp (6001), the stranger's (6002), the stranger's shared with all (6003) and a faction mate's (3, 6004).
        /// It runs all but the stranger's own, also after the start saves and runs the world again (the host keeps the faction).
        /// </summary>
        [Fact]
        public void ControllerRunsActionsOnlyOnBlocksItsOwnerOwnsOrIsSharedOnAGridOfMixedOwners()
        {
            LoadGame();
            string Slot(int index, long block) => $"<Slot><Index>{index}</Index><Data xsi:type=\"MyObjectBuilder_ToolbarItemTerminalBlock\"><BlockEntityId>{block}</BlockEntityId><_Action>OnOff_Off</_Action></Data></Slot>";
            string Owned(long owner, string share = "None") => $"<Owner>{owner}</Owner><ShareMode>{share}</ShareMode>";
            LoadGrid($"PistonBase|5001|<SubtypeName>LargePistonBase</SubtypeName><Enabled>false</Enabled>{Owned(1)}",
                $"EventControllerBlock|5003|<SubtypeName>EventControllerBlock</SubtypeName>{Owned(1, "Faction")}<Toolbar><Slots>{Slot(0, 6001)}{Slot(2, 6002)}{Slot(4, 6003)}{Slot(6, 6004)}</Slots></Toolbar>" +
                "<Threshold>0.5</Threshold><SelectedBlocks><long>5001</long></SelectedBlocks><SelectedEvent>17</SelectedEvent>",
                $"FunctionalBlock|6001|{Owned(1)}", $"FunctionalBlock|6002|{Owned(2)}", $"FunctionalBlock|6003|{Owned(2, "All")}", $"FunctionalBlock|6004|{Owned(3, "Faction")}",
                $"FunctionalBlock|6005|{Owned(2)}", $"FunctionalBlock|6006|{Owned(2)}");
            void JoinFaction() => MySession.Static.Factions.Factions[1] = new MyFaction { FactionId = 1, Members = { 1, 3 } };
            JoinFaction();
            MyGameHost.RunFrames(10);
            Assert.Equal(new long[] { 2 }, Get<MyCubeBlock>(5003).CubeGrid.BigOwners);
            bool[] LampsAfterThePistonPassesHalfway()
            {
                MovePiston(5001, 2f);
                MovePiston(5001, 6f);
                return new long[] { 6001, 6002, 6003, 6004 }.Select(id => Get<MyFunctionalBlock>(id).Enabled).ToArray();
            }

            Assert.Equal(new[] { false, true, false, false }, LampsAfterThePistonPassesHalfway());

            foreach (long id in new long[] { 6001, 6003, 6004 })
                Get<MyFunctionalBlock>(id).Enabled = true;
            RunAgainThroughTheStart();
            JoinFaction();
            Assert.Equal(new[] { false, true, false, false }, LampsAfterThePistonPassesHalfway());
        }

        /// <summary>A controller watching block integrity runs slot 0 once the selected block's ratio falls to the threshold, and not before.</summary>
        [Fact]
        public void IntegrityEventFiresAtTheThreshold()
        {
            var (_, slots) = LoadController(3, true, false, 5005);
            var watched = Get<MyFunctionalBlock>(5005);

            watched.SlimBlock.ComponentStack.IntegrityRatio = 0.7f;
            Assert.Empty(slots);
            watched.SlimBlock.ComponentStack.IntegrityRatio = 0.3f;
            Assert.Equal(new[] { 0 }, slots);
            Assert.False(Get<MyFunctionalBlock>(5004).Enabled);
        }

        /// <summary>
        /// With the shipped definitions, damage to a lamp (5001), a beacon (5002) and a reactor (5005) lowers their integrity, stops each
        /// below its critical integrity and removes it from the grid at none; the controller watching the lamp's integrity (at or under half)
        /// runs slot 0, switching block 5004 off, once the damage brings the lamp there.
        /// </summary>
        [Fact]
        public void DamageStopsAndRemovesBlocksAndFiresTheIntegrityEventOnTheLamp()
        {
            LoadGame();
            LoadGrid("EventControllerBlock|5003|<SubtypeName>EventControllerBlock</SubtypeName><Toolbar><Slots><Slot><Index>0</Index><Data xsi:type=\"MyObjectBuilder_ToolbarItemTerminalBlock\">" +
                "<BlockEntityId>5004</BlockEntityId><_Action>OnOff_Off</_Action></Data></Slot></Slots></Toolbar><Threshold>0.5</Threshold><ConditionInvert>true</ConditionInvert>" +
                "<SelectedBlocks><long>5001</long></SelectedBlocks><SelectedEvent>3</SelectedEvent>", Block("FunctionalBlock", 5001, Component("LightingComponent")), "Beacon|5002|",
                "FunctionalBlock|5004|", "Reactor|5005|<SubtypeName>LargeBlockReactor</SubtypeName>");
            var slots = new List<int>();
            Get<MyEventControllerBlock>(5003).ActionTriggered += slots.Add;
            MyGameHost.RunFrames(10);
            var bullet = VRage.Utils.MyStringHash.GetOrCompute("Bullet");

            foreach (long id in new long[] { 5001, 5002, 5005 })
            {
                MySlimBlock block = Get<MyFunctionalBlock>(id).SlimBlock;
                MyCubeGrid grid = block.CubeGrid;
                block.DoDamage(block.MaxIntegrity * 0.4f, bullet, true);
                Assert.Equal(0.6f, block.ComponentStack.IntegrityRatio, 3);
                Assert.True(block.FatBlock.IsWorking);
                Assert.Equal(id == 5001 ? 0 : 1, slots.Count);
                block.DoDamage(block.MaxIntegrity * 0.2f, bullet, true);
                Assert.False(block.FatBlock.IsWorking);
                Assert.Equal(new[] { 0 }, slots);
                block.DoDamage(block.MaxIntegrity, bullet, true);
                Assert.DoesNotContain(block, grid.CubeBlocks);
            }
            Assert.False(Get<MyFunctionalBlock>(5004).Enabled);
        }

        /// <summary>
        /// A controller watching a capacitor's stored power (20) or a gas tank's fill (11), both full in the world, reads the
        /// world's value: once the host's driver lowers it to 0.7, the start saves and runs the world again, and the
        /// reloaded controller runs slot 1 only when the value falls under the threshold.
        /// </summary>
        [Theory]
        [InlineData(20)]
        [InlineData(11)]
        public void StoredPowerAndGasTankEventsKeepTheirValueThroughTheStart(int selectedEvent)
        {
            long watchedId = selectedEvent == 20 ? 5005 : 5006;
            Action<double> setRatio = ratio =>
            {
                if (selectedEvent == 20)
                    Get<MyFunctionalBlock>(watchedId).Components.Get<MyEntityCapacitorComponent>().StoredPowerRatio = (float)ratio;
                else
                    Get<MyGasTank>(watchedId).FilledRatio = ratio;
            };
            var (_, slots) = LoadController(selectedEvent, false, false, watchedId);
            setRatio(0.7);
            Assert.Empty(slots);

            slots = RunAgainThroughTheStart();
            Assert.Contains("0.7</", MyGameHost.SaveWorldXml());
            setRatio(0.6);
            Assert.Empty(slots);
            setRatio(0.3);
            Assert.Equal(new[] { 1 }, slots);
        }

        /// <summary>A controller watching blocks added and removed runs slot 0 when the host builds a block on its grid and slot 1 when it grinds one away.</summary>
        [Fact]
        public void BlockAddedAndRemovedEventFiresWhenTheHostChangesTheGrid()
        {
            var (block, slots) = LoadController(2, false, false);
            var ground = Get<MyFunctionalBlock>(5005);

            block.CubeGrid.AddBlock(new VRage.Game.MyObjectBuilder_FunctionalBlock { Min = new VRageMath.Vector3I(0, 1, 0) });
            block.CubeGrid.RemoveBlock(ground.SlimBlock);

            Assert.Equal(new[] { 0, 1 }, slots);
            Assert.True(ground.Closed);
            Assert.DoesNotContain(ground.SlimBlock, block.CubeGrid.CubeBlocks);
        }

        /// <summary>A yes/no event (blocks switched on or off) fires slot 0 when a watched block turns on and slot 1 when it turns off.</summary>
        [Fact]
        public void OnOffEventFiresWhenAWatchedBlockChangesState()
        {
            var (_, slots) = LoadController(4, false, false, 5005);
            var watched = Get<MyFunctionalBlock>(5005);
            watched.Enabled = false;
            watched.Enabled = true;
            Assert.Equal(new[] { 1, 0 }, slots);
        }

        /// <summary>
        /// The host's driver moves a watched block of the event's type across its threshold, or back (up is false): a rotor past 0 degrees,
        /// a hinge's top attached, a connector connected, a connector that detaches while it can lock again, a landing gear locked, one
        /// ready to lock, a merge block merged, a thruster past half its thrust, a pilot seated, a seated pilot's locked target past 1000 m.
        /// </summary>
        private static void Cross(int selectedEvent, long id, bool up)
        {
            switch (selectedEvent)
            {
                case 1: Get<MyMotorStator>(id).Angle = up ? 0.5f : -0.5f; break;
                case 19: Get<MyMotorStator>(id).Top = up ? Get<MyCubeBlock>(id + 2) : null; break;
                case 7: Get<MyShipConnector>(id).Status = up ? MyShipConnectorStatus.Connected : MyShipConnectorStatus.Connectable; break;
                case 8:
                    Get<MyShipConnector>(id).Status = MyShipConnectorStatus.Connected;
                    Get<MyShipConnector>(id).Status = up ? MyShipConnectorStatus.Connectable : MyShipConnectorStatus.Connected;
                    break;
                case 13: Get<MyLandingGear>(id).LockMode = up ? LandingGearMode.Locked : LandingGearMode.Unlocked; break;
                case 14: Get<MyLandingGear>(id).LockMode = up ? LandingGearMode.ReadyToLock : LandingGearMode.Locked; break;
                case 15: Get<MyShipMergeBlock>(id).State = up ? MergeState.Locked : MergeState.Working; break;
                case 22: Get<MyThrust>(id).CurrentThrustPercentage = up ? 80f : 20f; break;
                case 6:
                    if (up)
                        Get<MyCockpit>(id).AttachPilot(new MyCharacter());
                    else
                        Get<MyCockpit>(id).RemovePilot();
                    break;
                case 9:
                    var cockpit = Get<MyCockpit>(id);
                    if (cockpit.Pilot == null)
                    {
                        var pilot = new MyCharacter();
                        pilot.Components.Add(new MyTargetLockingComponent());
                        cockpit.AttachPilot(pilot);
                    }
                    cockpit.Pilot.Components.Get<MyTargetLockingComponent>().DistanceToLockedTarget = up ? 1500f : 500f;
                    break;
            }
        }

        /// <summary>
        /// A controller in AND mode watching two blocks of the event's type runs slot 0 only once the host's driver has moved both across
        /// (not when the first crosses); the start saves and runs the world again, and as the blocks kept their state, the reloaded
        /// controller runs slot 1 when one crosses back. A seated pilot is not saved (the game ships no character builder), so the cockpits
        /// go on without the reload.
        /// </summary>
        [Theory]
        [InlineData(1, 5007)]
        [InlineData(19, 5007)]
        [InlineData(7, 5011)]
        [InlineData(8, 5011)]
        [InlineData(13, 5013)]
        [InlineData(14, 5013)]
        [InlineData(15, 5015)]
        [InlineData(22, 5017)]
        [InlineData(6, 5019)]
        [InlineData(9, 5019)]
        public void WatchedBlocksFireAsTheHostCrossesAndKeepTheirStateThroughTheStart(int selectedEvent, long first)
        {
            var (_, slots) = LoadController(selectedEvent, false, true, first, first + 1);
            Cross(selectedEvent, first, true);
            Assert.Empty(slots);
            Cross(selectedEvent, first + 1, true);
            Assert.Equal(new[] { 0 }, slots);

            if (selectedEvent != 6 && selectedEvent != 9)
                slots = RunAgainThroughTheStart();
            else
                slots.Clear();
            Cross(selectedEvent, first, false);
            Assert.Equal(new[] { 1 }, slots);
        }
    }
}
