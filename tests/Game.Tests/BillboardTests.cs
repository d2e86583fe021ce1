using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Gui;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.Entity.UseObject;
using VRage.Game.ModAPI;
using VRage.Game.Models;
using VRageMath;
using Xunit;
using static Game.Tests.BlockComponentTests;

namespace Game.Tests
{
    public class BillboardTests
    {
        private MyCharacter m_user;
        private MyTextPanel m_panel;
        private MyUseObjectBase m_billboard;

        /// <summary>An LCD panel (7001) owned by a member of faction OWN, with the billboard use object; OWN is friends with FRN, whose station
        /// Outpost is nearest; the user is a member of OWN when <paramref name="member"/>.</summary>
        private void Load(string script, bool member = true, bool friends = true)
        {
            LoadGame();
            LoadGrid("TextPanel|7001|<Owner>500</Owner>");
            MyHud.Notifications.Shown.Clear();
            MyGuiScreenTerminal.Show(MyTerminalPageEnum.None, null, null);
            m_panel = Get<MyTextPanel>(7001);
            m_panel.PanelComponent.Script = script;
            MyFactionCollection factions = MySession.Static.Factions;
            factions.Factions[1] = new MyFaction { FactionId = 1, Tag = "OWN", Members = { 500 }, Stations = { new MyStation { Id = 10, Name = "Home", Position = new Vector3D(0, 0, 5000) } } };
            factions.Factions[2] = new MyFaction { FactionId = 2, Tag = "FRN", Stations = { new MyStation { Id = 20, Name = "Outpost", Position = new Vector3D(1000, 0, 0) },
                new MyStation { Id = 21, Name = "Far", Position = new Vector3D(9000, 0, 0) } } };
            factions.SetRelation(1, 2, friends ? MyRelationsBetweenFactions.Friends : MyRelationsBetweenFactions.Neutral);
            m_user = new MyCharacter { EntityId = 7100 };
            MyPlayer player = JoinLocalPlayer(m_user);
            m_user.ControllerInfo.Controller = new MyEntityController { Player = player };
            if (member)
                factions.Factions[1].Members.Add(player.Identity.IdentityId);
            m_billboard = (MyUseObjectBase)Activator.CreateInstance(MyGameHost.UseObjectTypes["billboard"], m_panel, "billboard", new MyModelDummy(), 0u);
        }

        private List<IMyGps> UserGps()
        {
            var list = new List<IMyGps>();
            MySession.Static.Gpss.GetGpsList(m_user.ControllerInfo.ControllingIdentityId, list);
            return list;
        }

        /// <summary>Pressing the billboard of a station advert gives the user a marker of the nearest station of a friendly faction, once.</summary>
        [Fact]
        public void AdvertBillboardGivesTheNearestFriendlyStationOnce()
        {
            Load("TSS_FactionStationAdvert");

            m_billboard.Use(UseActionEnum.Manipulate, m_user);
            m_billboard.Use(UseActionEnum.Manipulate, m_user);

            IMyGps gps = Assert.Single(UserGps());
            Assert.Equal(("FRN.Outpost", new Vector3D(1000, 0, 0)), (gps.Name, gps.Coords));
            Assert.Null(MyGuiScreenTerminal.InteractedEntity);
        }

        /// <summary>Without the advert script the billboard opens the terminal, and so it does with no friendly faction once that selection is kept
        /// (a second press); a user without access is told so and gets nothing.</summary>
        [Theory]
        [InlineData("", true, true, "terminal")]
        [InlineData("TSS_FactionStationAdvert", true, false, "terminal")]
        [InlineData("TSS_FactionStationAdvert", false, true, "denied")]
        [InlineData("", false, true, "denied")]
        public void BillboardOpensTheTerminalOrRefusesOtherwise(string script, bool member, bool friends, string expected)
        {
            Load(script, member, friends);

            m_billboard.Use(UseActionEnum.Manipulate, m_user);
            m_billboard.Use(UseActionEnum.Manipulate, m_user);

            Assert.Empty(UserGps());
            Assert.Equal(expected == "terminal" ? m_panel : null, MyGuiScreenTerminal.InteractedEntity);
            Assert.Equal(expected == "denied", MyHud.Notifications.Shown.Any(n => n.Text.String == "TSS_InsufficientAccess_AdvertButton"));
        }
    }
}
