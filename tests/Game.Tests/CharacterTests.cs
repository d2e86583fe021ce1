using Sandbox;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Gui;
using Sandbox.Game.World;
using Sandbox.Common.ObjectBuilders;
using SpaceEngineers.Game.Entities.Weapons;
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

        /// <summary>J22: the client's terminal page and the block it shows reach the server; the fields that follow are read in step.</summary>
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

        /// <summary>J23: holding the placer's primary action on a block for half a second offers the welder, to switch back to the placer.</summary>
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
    }
}
