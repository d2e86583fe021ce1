using System.Linq;
using Sandbox;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Gui;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using SpaceEngineers.Game.Entities.Blocks;
using SpaceEngineers.Game.EntityComponents.Blocks;
using VRage.Game;
using VRage.GameServices;
using Xunit;
using static Game.Tests.BlockComponentTests;

namespace Game.Tests
{
    public class SignalTests
    {
        private static string Transponder(long id, long owner, int channel, string receiverBody = "") =>
            $"TransponderBlock|{id}|<SubtypeName>Transponder</SubtypeName><Owner>{owner}</Owner><ComponentContainer><Components>" +
            Component("SignalChannelEntityComponent", "Transponder", $"<Channel>{channel}</Channel>") +
            Component("SignalSenderEntityComponent", "Transponder") +
            Component("SignalReceiverEntityComponent", "Transponder", receiverBody) +
            "</Components></ComponentContainer>";

        /// <summary>
        /// A grid with an antenna, a sending transponder (7002, channel 5, owner 42), a receiving one (7003) whose
        /// toolbar switches block 7004 off, and that block.
        /// </summary>
        private static (MyTransponderBlock, MyFunctionalBlock) LoadTransponders(long receiverOwner, int receiverChannel, string filter)
        {
            LoadGame();
            string toolbar = "<Toolbar><Slots><Slot><Index>0</Index><Data xsi:type=\"MyObjectBuilder_ToolbarItemTerminalBlock\"><BlockEntityId>7004</BlockEntityId><_Action>OnOff_Off</_Action></Data></Slot></Slots></Toolbar>";
            LoadGrid("RadioAntenna|7001|<BroadcastRadius>1000</BroadcastRadius>", Transponder(7002, 42, 5), Transponder(7003, receiverOwner, receiverChannel, $"<RelationFilter>{filter}</RelationFilter>{toolbar}"), "FunctionalBlock|7004|");
            MyGameHost.RunFrames(1);
            return (Get<MyTransponderBlock>(7002), Get<MyFunctionalBlock>(7004));
        }

        /// <summary>A transponder's signal reaches the other transponder on its channel, which runs its toolbar.</summary>
        [Fact]
        public void TransponderSignalRunsTheReceiversToolbar()
        {
            var (sender, target) = LoadTransponders(42, 5, "Factions");
            int triggered = 0;
            ((SpaceEngineers.Game.ModAPI.IMyTransponder)Get<MyTransponderBlock>(7003)).TriggeredBySignal += channel => triggered = channel;

            sender.SendSignal();

            Assert.False(target.Enabled);
            Assert.Equal(5, triggered);
        }

        /// <summary>In the shipped world the event controller's slot presses the transponder's SendSignal; the receiving transponder on its channel switches the "Signal Lamp" off, as the saved world shows.</summary>
        [Fact]
        public void ShippedControllerSendsASignalThatSwitchesTheSignalLampOff()
        {
            LoadGame();
            MyGameHost.LoadWorld(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Data", "World.xml"));
            MyGameHost.RunFrames(55);
            Assert.True(Get<MyFunctionalBlock>(4007).Enabled);

            MyGameHost.RunFrames(10);
            string saved = System.IO.Path.Combine(System.IO.Directory.CreateTempSubdirectory().FullName, "Saved.xml");
            MyGameHost.SaveWorld(saved);
            var lamp = System.Xml.Linq.XDocument.Load(saved).Descendants("MyObjectBuilder_CubeBlock").Single(b => (string)b.Element("EntityId") == "4007");
            Assert.Equal("false", (string)lamp.Element("Enabled"));
        }

        /// <summary>A signal on another channel, or from a stranger past an owner-only or faction filter, triggers nothing; "everyone" takes it.</summary>
        [Theory]
        [InlineData(42, 6, "Factions", true)]
        [InlineData(7, 5, "Owner", true)]
        [InlineData(7, 5, "Factions", true)]
        [InlineData(7, 5, "Everyone", false)]
        public void ReceiverFiltersByChannelAndRelation(long receiverOwner, int receiverChannel, string filter, bool stillEnabled)
        {
            var (sender, target) = LoadTransponders(receiverOwner, receiverChannel, filter);

            sender.SendSignal();

            Assert.Equal(stillEnabled, target.Enabled);
        }

        /// <summary>A second signal in the same frame is dropped; the next frame sends again.</summary>
        [Fact]
        public void SenderSendsOncePerFrame()
        {
            var (sender, target) = LoadTransponders(42, 5, "Factions");
            int received = 0;
            ((SpaceEngineers.Game.ModAPI.IMyTransponder)Get<MyTransponderBlock>(7003)).SignalReceived += _ => received++;

            sender.SendSignal();
            sender.SendSignal();
            Assert.Equal(1, received);

            MyGameHost.RunFrames(1);
            sender.SendSignal();
            Assert.Equal(2, received);
        }

        /// <summary>The transponder's channel goes through its channel component, which keeps it within the definition's range; the set-channel
        /// action takes a 64-bit integer too.</summary>
        [Fact]
        public void TransponderChannelStaysInTheDefinitionsRange()
        {
            LoadTransponders(42, 5, "Factions");
            var transponder = (SpaceEngineers.Game.ModAPI.Ingame.IMyTransponder)Get<MyTransponderBlock>(7002);

            transponder.Channel = 100;
            Assert.Equal(100, transponder.Channel);
            transponder.Channel = 101;
            Assert.Equal(100, transponder.Channel);

            var setChannel = (MyTerminalAction<MyTransponderBlock>)MyTerminalControlFactory.GetAction(typeof(MyTransponderBlock), "SetChannelValue");
            setChannel.Parameters[0] = Sandbox.ModAPI.Ingame.TerminalActionParameter.Get(7L);
            setChannel.Apply(Get<MyTransponderBlock>(7002));
            Assert.Equal(7, transponder.Channel);
        }

        /// <summary>
        /// A player's character (at the given distance) on an online player's account, and a broadcast controller (7005) of that player with two
        /// messages beside an antenna of radius 1000.
        /// </summary>
        private static (MyChatBroadcastEntityComponent, long) LoadBroadcastController(string target, bool useAntenna, double distance = 0, long antennaOwner = 0)
        {
            LoadGame();
            MyIdentity identity = MySession.Static.Players.CreateNewIdentity("Engineer");
            var character = new MyCharacter();
            character.Init(new MyObjectBuilder_EntityBase { EntityId = 7100 });
            character.PositionComp.SetPosition(new VRageMath.Vector3D(distance, 0, 0));
            MyEntities.Add(character);
            identity.ChangeCharacter(character);
            MySession.Static.Players.CreateNewPlayer(identity, new MyPlayer.PlayerId(Sync.MyId));
            LoadGrid($"RadioAntenna|7001|<BroadcastRadius>1000</BroadcastRadius><Owner>{antennaOwner}</Owner>", $"BroadcastController|7005|<SubtypeName>BroadcastController</SubtypeName><Owner>{identity.IdentityId}</Owner><ComponentContainer><Components>" +
                Component("ChatBroadcastEntityComponent", "BroadcastController", $"<BroadcastTarget>{target}</BroadcastTarget><UseAntenna>{(useAntenna ? "true" : "false")}</UseAntenna><CustomName>Station</CustomName><Messages><string>Hello</string><string>Bye</string></Messages>") +
                "</Components></ComponentContainer>");
            return (Get<MyBroadcastController>(7005).Components.Get<MyChatBroadcastEntityComponent>(), identity.IdentityId);
        }

        /// <summary>The broadcast controller sends its message over the antennas to the player's character within their radius, in its owner's name.</summary>
        [Fact]
        public void BroadcastControllerSendsItsMessageToThePlayerInRange()
        {
            var (chat, playerId) = LoadBroadcastController("2", true, 900);

            chat.SendMessage(1);

            var message = Assert.Single(MyHud.Chat.Messages);
            Assert.Equal(("Bye", ChatChannel.Private, playerId, "[Engineer] Station"), message);

            (chat, _) = LoadBroadcastController("2", true, 20000);
            chat.SendMessage(1);
            Assert.Empty(MyHud.Chat.Messages);
        }

        /// <summary>A message sent within the antispam time waits in the buffer (an empty slot's does not); without antennas only those aboard the grid hear it.</summary>
        [Fact]
        public void BroadcastControllerHoldsBackAQuickSecondMessage()
        {
            var (chat, _) = LoadBroadcastController("2", true);

            chat.SendMessage(0);
            chat.SendMessage(2);
            var info = new System.Text.StringBuilder();
            chat.UpdateDetailedInfo(info);
            Assert.DoesNotContain("BroadcastController_DetailInfo_MessagesInBuffer", info.ToString());
            chat.SendMessage(1);

            Assert.Equal(new[] { "Hello" }, MyHud.Chat.Messages.Select(m => m.Text));
            chat.UpdateDetailedInfo(info.Clear());
            Assert.Contains("BroadcastController_DetailInfo_MessagesInBuffer", info.ToString());

            (chat, _) = LoadBroadcastController("2", false);
            chat.SendMessage(0);
            Assert.Empty(MyHud.Chat.Messages);
        }

        /// <summary>
        /// The controller's owner may use an antenna of a faction mate (here owner 99), and not one of an owner outside its faction: that
        /// antenna carries no message to the character 50 m away.
        /// </summary>
        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void BroadcastControllerUsesOnlyAnAntennaItsOwnersFactionMayUse(bool sameFaction, bool noUsableAntenna)
        {
            var (chat, playerId) = LoadBroadcastController("2", true, 50, antennaOwner: 99);
            MySession.Static.Factions.Factions[1] = new MyFaction { FactionId = 1, Members = { playerId } };
            if (sameFaction)
                MySession.Static.Factions.AddPlayerToFactionServer(99, 1);

            var info = new System.Text.StringBuilder();
            chat.UpdateDetailedInfo(info);
            chat.SendMessage(0);

            Assert.Equal(noUsableAntenna, info.ToString().Contains("BroadcastController_DetailInfo_NoFunctionalAntenna"));
            Assert.Equal(noUsableAntenna ? 0 : 1, MyHud.Chat.Messages.Count);
        }

        /// <summary>The connectivity report of a transponder opened in the terminal: no antennas, an antenna that is off, or nothing to report once one works.</summary>
        [Fact]
        public void ConnectivityCheckerReportsTheAntennasThatCannotRelay()
        {
            LoadGame();
            string checker = "TransponderBlock|7002|<SubtypeName>Transponder</SubtypeName><ComponentContainer><Components>" + Component("SignalConnectivityCheckerEntityComponent", "Transponder") + "</Components></ComponentContainer>";
            LoadGrid(checker);
            var transponder = Get<MyTransponderBlock>(7002);
            MyGuiScreenTerminal.Show(VRage.Game.ModAPI.MyTerminalPageEnum.ControlPanel, null, transponder);
            Assert.Equal("SignalConnectivity_State_NoAntennas", transponder.DetailedInfo.ToString());

            LoadGame();
            LoadGrid("RadioAntenna|7001|<CustomName>Antenna A</CustomName><Enabled>false</Enabled>", checker);
            transponder = Get<MyTransponderBlock>(7002);
            MyGuiScreenTerminal.Show(VRage.Game.ModAPI.MyTerminalPageEnum.ControlPanel, null, transponder);
            Assert.Equal("SignalConnectivity_State_NotOperational", transponder.DetailedInfo.ToString().Trim());

            Get<MyFunctionalBlock>(7001).Enabled = true;
            MyGuiScreenTerminal.Show(VRage.Game.ModAPI.MyTerminalPageEnum.ControlPanel, null, transponder);
            Assert.Equal("", transponder.DetailedInfo.ToString());
        }
    }
}
