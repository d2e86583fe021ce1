using Sandbox;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Character.Components;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Gui;
using Sandbox.Game.World;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Graphics.GUI;
using SpaceEngineers.Game.Entities.Weapons;
using SpaceEngineers.Game.EntityComponents.GameLogic;
using SpaceEngineers.Game.GUI.DebugScreens;
using System.Linq;
using VRage.Game.ObjectBuilders.Components;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Input;
using SpaceEngineers.Game.Multiplayer;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Library.Collections;
using VRageMath;
using Xunit;
using static Game.Tests.BlockComponentTests;

namespace Game.Tests
{
    public class CharacterTests
    {
        /// <summary>What the server reads back of a client's state, written while the terminal shows a page for the block.</summary>
        private static MySpaceClientState SendClientState(MyTerminalPageEnum page, MyEntity interacted)
        {
            MyGuiScreenTerminal.Show(page, null, interacted);
            var stream = new BitStream();
            new MySpaceClientState().Write(stream, null);
            stream.WriteInt32(3, 2);
            var server = new MySpaceClientState();
            server.Read(stream, null);
            Assert.Equal(3, stream.ReadInt32(2));
            return server;
        }

        /// <summary>The client's terminal page and the block it shows reach the server; the fields that follow are read in step.</summary>
        [Theory]
        [InlineData(MyTerminalPageEnum.ControlPanel, MyContextKind.Terminal)]
        [InlineData(MyTerminalPageEnum.Inventory, MyContextKind.Inventory)]
        [InlineData(MyTerminalPageEnum.Production, MyContextKind.Production)]
        public void ClientStateSendsTheTerminalContextAndItsBlock(MyTerminalPageEnum page, MyContextKind kind)
        {
            LoadGame();
            LoadGrid("TerminalBlock|7001|");
            var block = Get<MyCubeBlock>(7001);

            MySpaceClientState state = SendClientState(page, block);

            Assert.Equal(kind, state.Context);
            Assert.Same(block, state.ContextEntity);
        }

        /// <summary>A closed terminal sends no block; a block whose grid is closing is dropped.</summary>
        [Fact]
        public void ClientStateDropsNoContextAndClosingBlocks()
        {
            LoadGame();
            LoadGrid("TerminalBlock|7001|");
            var block = Get<MyCubeBlock>(7001);

            MySpaceClientState state = SendClientState(MyTerminalPageEnum.None, block);
            Assert.Equal(MyContextKind.None, state.Context);
            Assert.Null(state.ContextEntity);

            block.CubeGrid.Close();
            state = SendClientState(MyTerminalPageEnum.Inventory, block);
            Assert.Equal(MyContextKind.Inventory, state.Context);
            Assert.Null(state.ContextEntity);
        }

        /// <summary>A cube placer held by a character that carries a welder, aiming at a block (7001).</summary>
        private static (MyCubePlacer, MyCharacter) LoadPlacer(bool creative)
        {
            LoadGame();
            LoadGrid("TerminalBlock|7001|");
            MySession.Static.CreativeMode = creative;
            var placer = (MyCubePlacer)MyGameHost.CreateEntity(new MyObjectBuilder_CubePlacer { EntityId = 7200 });
            var character = new MyCharacter();
            character.AvailableWeapons.Add(new MyDefinitionId(typeof(MyObjectBuilder_Welder)));
            placer.Owner = character;
            placer.TargetBlock = Get<MyCubeBlock>(7001).SlimBlock;
            return (placer, character);
        }

        /// <summary>Holding the placer's primary action on a block for half a second offers the welder, to switch back to the placer.</summary>
        [Fact]
        public void CubePlacerOffersTheWelderAfterHalfASecond()
        {
            var (placer, character) = LoadPlacer(false);

            placer.Shoot(MyShootActionEnum.PrimaryAction, new Vector3(0f, 0f, -1f), null, null);
            MyGameHost.RunFrames(29);
            placer.Shoot(MyShootActionEnum.PrimaryAction, new Vector3(0f, 0f, -1f), null, null);
            Assert.Null(character.AutoswitchTo);

            MyGameHost.RunFrames(1);
            placer.Shoot(MyShootActionEnum.PrimaryAction, new Vector3(0f, 0f, -1f), null, null);
            Assert.Equal(new MyDefinitionId(typeof(MyObjectBuilder_Welder)), character.AutoswitchTo);
            Assert.Equal(new MyDefinitionId(typeof(MyObjectBuilder_CubePlacer)), character.AutoswitchBack);
        }

        /// <summary>In creative mode, without a target, or without a welder there is no switch.</summary>
        [Theory]
        [InlineData(true, true, true)]
        [InlineData(false, false, true)]
        [InlineData(false, true, false)]
        public void CubePlacerOffersNoWelderOtherwise(bool creative, bool target, bool hasWelder)
        {
            var (placer, character) = LoadPlacer(creative);
            if (!target)
                placer.TargetBlock = null;
            if (!hasWelder)
                character.AvailableWeapons.Clear();

            placer.Shoot(MyShootActionEnum.PrimaryAction, new Vector3(0f, 0f, -1f), null, null);
            MyGameHost.RunFrames(60);
            placer.Shoot(MyShootActionEnum.PrimaryAction, new Vector3(0f, 0f, -1f), null, null);

            Assert.Null(character.AutoswitchTo);
        }

        /// <summary>Aim assist lowers the sensitivity only while it is on and a gamepad was used last.</summary>
        [Theory]
        [InlineData(true, true, 0.33f)]
        [InlineData(true, false, 1f)]
        [InlineData(false, true, 1f)]
        public void AimAssistLowersTheSensitivityForAGamepad(bool decreased, bool joystick, float expected)
        {
            var aimAssist = LoadAimAssist();
            aimAssist.IsAimAssistSensitivityDecreased = decreased;
            MyInput.Static.IsJoystickLastUsed = joystick;

            Assert.Equal(expected, aimAssist.GetSensitivityMultiplier());
            MyInput.Static.IsJoystickLastUsed = false;
        }

        /// <summary>This machine's player controls a character (7100, at the origin) with its stats and the given components.</summary>
        private static MyCharacter LoadPlayerCharacter(params MyObjectBuilder_ComponentBase[] components)
        {
            LoadGame();
            MyCharacter character = AddCharacter(7100, components);
            character.ControllerInfo.Controller = new MyEntityController { Player = JoinLocalPlayer(character) };
            return character;
        }

        /// <summary>A character (at the origin) with its stats and the given components.</summary>
        private static MyCharacter AddCharacter(long entityId, params MyObjectBuilder_ComponentBase[] components)
        {
            var container = new MyObjectBuilder_ComponentContainer();
            foreach (MyObjectBuilder_ComponentBase component in components.Prepend(new MyObjectBuilder_CharacterStatComponent()))
            {
                component.SubtypeName = "Default";
                container.Components.Add(new MyObjectBuilder_ComponentContainer.ComponentData { Component = component });
            }
            var character = new MyCharacter();
            character.Init(new MyObjectBuilder_EntityBase { EntityId = entityId, ComponentContainer = container });
            MyEntities.Add(character);
            return character;
        }

        private static MyCharacterAimAssistComponent LoadAimAssist() =>
            LoadPlayerCharacter(new MyObjectBuilder_CharacterAimAssistComponent()).Components.Get<MyCharacterAimAssistComponent>();

        /// <summary>The server gives the character a kinematic capsule of the defined size, on the layer aim rays see, that follows it each frame.</summary>
        [Fact]
        public void AimAssistCapsuleFollowsTheCharacter()
        {
            MyCharacterAimAssistComponent aim = LoadAimAssist();
            Assert.Equal(new Vector3(0f, 1.1f, 0f), aim.AimAssistPhysics.Shape.Capsule.Value.VertexB);
            Assert.Equal(0.75f, aim.AimAssistPhysics.Shape.Capsule.Value.Radius);
            Assert.Equal(19, aim.AimAssistPhysics.CollisionLayer);

            aim.Character.PositionComp.SetPosition(new Vector3D(5, 0, 0));
            MyGameHost.RunFrames(1);

            Assert.Equal(new Vector3D(5, 0, 0), aim.AimAssistPhysics.RigidBody.WorldMatrix.Translation);
        }

        /// <summary>The lowered multiplier holds only while the gamepad is in use; iron sights that find no enemy clear it and a pending snap.</summary>
        [Fact]
        public void AimAssistSensitivityRisesWhenNoEnemyIsInSight()
        {
            MyCharacterAimAssistComponent aim = LoadAimAssist();
            aim.IsAimAssistSensitivityDecreased = true;
            aim.IsAimAssistSnapAllowed = true;
            Assert.Equal(1f, aim.GetSensitivityMultiplier());
            MyInput.Static.IsJoystickLastUsed = true;
            try
            {
                Assert.Equal(0.33f, aim.GetSensitivityMultiplier());

                aim.Character.IsIronSighted = true;
                MyGameHost.RunFrames(1);

                Assert.False(aim.IsAimAssistSnapAllowed);
                Assert.Equal(1f, aim.GetSensitivityMultiplier());
            }
            finally
            {
                MyInput.Static.IsJoystickLastUsed = false;
            }
        }

        /// <summary>
        /// Aiming down the sights at another player's character 10 m ahead (its own aim capsule, which aim rays hit) lowers the
        /// gamepad sensitivity; at a faction mate it does not.
        /// </summary>
        [Theory]
        [InlineData(false, 0.33f)]
        [InlineData(true, 1f)]
        public void AimAssistLowersTheSensitivityOnlyAtAnEnemyInSight(bool factionMate, float expected)
        {
            MyCharacterAimAssistComponent aim = LoadAimAssist();
            MyCharacter other = AddCharacter(7101, new MyObjectBuilder_CharacterAimAssistComponent());
            other.PositionComp.SetPosition(new Vector3D(0, 0, -10));
            var players = MySession.Static.Players;
            players.CreateNewPlayer(players.CreateNewIdentity("Other"), new MyPlayer.PlayerId(2)).Identity.ChangeCharacter(other);
            if (factionMate)
                MySession.Static.Factions.Factions[1] = new MyFaction { FactionId = 1, Members = { aim.Character.GetPlayerIdentityId(), other.GetPlayerIdentityId() } };
            aim.Character.IsIronSighted = true;
            MyInput.Static.IsJoystickLastUsed = true;
            try
            {
                MyGameHost.RunFrames(2);
                Assert.Equal(expected, aim.GetSensitivityMultiplier());
            }
            finally
            {
                MyInput.Static.IsJoystickLastUsed = false;
            }
        }

        /// <summary>A snap waits for the gamepad, then turns the body toward the target (flat along its up, or straight at it with a jetpack) and pitches the head by the rest; on a ladder it does nothing.</summary>
        [Theory]
        [InlineData(false, false, 1.0, 0.0, 53.13f)]
        [InlineData(true, false, 0.6, 0.8, 0f)]
        [InlineData(false, true, 0.0, 0.0, 0f)]
        public void AimAssistSnapTurnsTheCharacterTowardItsTarget(bool jetpack, bool ladder, double forwardX, double forwardY, float headAngle)
        {
            MyCharacterAimAssistComponent aim = LoadAimAssist();
            MyCharacter character = aim.Character;
            character.JetpackRunning = jetpack;
            character.IsOnLadder = ladder;
            var target = new MyCharacter { EntityId = 7101 };
            target.PositionComp.SetPosition(new Vector3D(3, 4, 0));
            MyEntities.Add(target);

            aim.SetSnapTarget(7101);
            MyGameHost.RunFrames(1);
            Assert.Equal(-1.0, character.WorldMatrix.Forward.Z);
            MyInput.Static.IsJoystickLastUsed = true;
            try
            {
                MyGameHost.RunFrames(1);
            }
            finally
            {
                MyInput.Static.IsJoystickLastUsed = false;
            }

            Vector3D forward = ladder ? new Vector3D(0, 0, -1) : new Vector3D(forwardX, forwardY, 0);
            Assert.True(Vector3D.Distance(forward, character.WorldMatrix.Forward) < 1e-6);
            Assert.Equal(headAngle, character.HeadLocalXAngle, 2);
        }

        private static MyGuiControlSlider Slider(MyGuiScreenBase screen, string label)
        {
            int index = screen.Controls.FindIndex(c => c is MyGuiControlLabel l && l.Text == label);
            return (MyGuiControlSlider)screen.Controls[index + 1];
        }

        internal static MyGuiScreenBase OpenCharacterStats() =>
            (MyGuiScreenBase)System.Activator.CreateInstance(MyGuiScreenFactoryService.ScreenTypes["MyGuiScreenDebugCharacterStats"]);

        /// <summary>The character stats screen sends slider edits to the local character: health as it is, oxygen from percent to a fill level.</summary>
        [Fact]
        public void CharacterStatsScreenSetsTheLocalCharactersStats()
        {
            MyCharacter character = LoadPlayerCharacter();
            character.OxygenComponent = new MyCharacterOxygenComponent();
            MyGuiScreenBase screen = OpenCharacterStats();

            Slider(screen, "Health").Value = 40f;
            Slider(screen, "Oxygen").Value = 50f;

            Assert.Equal(40f, character.StatComp.Health.Value);
            Assert.Equal(0.5f, character.OxygenComponent.GetGasFillLevel(MyCharacterOxygenComponent.OxygenId));
        }

        /// <summary>Update shows the live values, except on a slider the user drags; stats the character lacks get no slider.</summary>
        [Fact]
        public void CharacterStatsScreenShowsLiveValuesButNotOverADraggedSlider()
        {
            MyCharacter character = LoadPlayerCharacter();
            character.OxygenComponent = new MyCharacterOxygenComponent();
            MyGuiScreenBase screen = OpenCharacterStats();
            Slider(screen, "Oxygen").IsCurrentlyHandlingInput = true;
            character.StatComp.Health.Value = 70f;
            MyDefinitionId oxygenId = MyCharacterOxygenComponent.OxygenId;
            character.OxygenComponent.UpdateStoredGasLevel(ref oxygenId, 0.25f);

            screen.Update(true);

            Assert.Equal(70f, Slider(screen, "Health").Value);
            Assert.Equal(0f, Slider(screen, "Oxygen").Value);
            Assert.DoesNotContain(screen.Controls, c => c is MyGuiControlLabel l && l.Text == "Energy");
        }
    }
}
