using System.Collections;
using System.Linq;
using EmptyKeys.UserInterface;
using EmptyKeys.UserInterface.Controls;
using EmptyKeys.UserInterface.Controls.Primitives;
using EmptyKeys.UserInterface.Data;
using EmptyKeys.UserInterface.Generated;
using Sandbox;
using Sandbox.Definitions;
using Sandbox.Engine.Networking;
using Sandbox.Game;
using Sandbox.Game.Screens;
using Sandbox.Game.World;
using Sandbox.Game.Screens.Models;
using Sandbox.Game.Screens.ViewModels;
using Sandbox.Graphics.GUI;
using SpaceEngineers.Game.GUI;
using VRage.Game;
using VRage.Game.News;
using VRage.Utils;
using VRageMath;
using Xunit;

namespace Game.Tests
{
    /// <summary>The game's screens, opened as the engine opens them, with their generated views and bindings.</summary>
    public class ScreenTests
    {
        public ScreenTests()
        {
            MyGameHost.Reset();
            MySandboxGame.ScreenSize = new Vector2I(1280, 720);
        }

        /// <summary>The element of a view's tree with the given name.</summary>
        private static UIElement Find(object element, string name)
        {
            if (element is UIElement ui && ui.Name == name)
                return ui;
            IEnumerable children = element switch
            {
                Panel panel => panel.Children,
                ContentControl content => new[] { content.Content },
                Border border => new[] { border.Child },
                _ => new object[0],
            };
            if (element is ItemsControl items && items.ItemsSource != null)
                children = items.ItemsSource;
            return children.Cast<object>().Select(child => Find(child, name)).FirstOrDefault(found => found != null);
        }

        [Fact]
        public void TradeLedgerScreenBindsItsViewAndTabsToTheViewModel()
        {
            var active = new MyContractsActiveViewModel();
            var viewModel = new MyTradeLedgerViewModel { MaxWidth = 900, ActiveContractsViewModel = active };
            var screen = new MyGuiScreenTradeLedger(viewModel);
            MyGuiSandbox.AddScreen(screen);

            var view = Assert.IsType<TradeLedgerView>(screen.View);
            Assert.Equal(1280, view.Width);
            Assert.Same(viewModel, view.DataContext);
            Assert.Equal(900f, ((Grid)view.Content).GetValue(UIElement.MaxWidthProperty));
            Assert.Same(active, Find(view, "e_10").DataContext);
            Find(view, "e_8").SetValue(Selector.SelectedIndexProperty, 1);
            Assert.Equal(1, viewModel.SelectedTabIndex);

            Assert.True(screen.CloseScreen());
            Assert.DoesNotContain(screen, MyScreenManager.Screens);
            Assert.Equal(new[] { "MyGuiScreenTradeLedger OPEN", "MyGuiScreenTradeLedger CLOSE" }, MyGameHost.Log.Where(line => line.Contains("TradeLedger")));
        }

        [Fact]
        public void RespawnScreenSizesItsViewFromTheViewModel()
        {
            var viewModel = new MyRespawnScreenViewModel { Width = 640, Height = 480 };
            var screen = new MyGuiScreenRespawnScreen(viewModel);
            MyGuiSandbox.AddScreen(screen);

            var view = Assert.IsType<RespawnScreen>(screen.View);
            Assert.Equal(720, view.Height);
            var root = (Grid)view.Content;
            Assert.Equal(640f, root.GetValue(UIElement.WidthProperty));
            Assert.Equal(480f, root.GetValue(UIElement.HeightProperty));
            Assert.Same(screen, MyScreenManager.GetFirstScreenOfType<MyGuiScreenRespawnScreen>());
            Assert.Contains("MyRespawnScreenViewModel OPEN", MyGameHost.Log);
        }

        [Fact]
        public void NewsPopupLaysOutAnEntryAndPadsItsDate()
        {
            var popup = new MyGuiScreenNewsPopup();
            MyGuiSandbox.AddScreen(popup);
            popup.SetNewsEntryToDisplay(new MyNewsEntry { Title = "Farming", Date = "5/3/2020", Text = "Plant seeds." });

            MyGuiControlBase Control(string name) => popup.Controls.Single(control => control.Name == name);
            Assert.Equal("5/03/2020", ((MyGuiControlLabel)Control("Date")).Text);
            Assert.Equal("Farming", ((MyGuiControlLabel)Control("Title")).Text);
            Assert.Equal("Plant seeds." + System.Environment.NewLine, ((MyGuiControlMultilineText)Control("NewsEntry")).Text.ToString());
            Assert.Equal(0.26f, popup.Size.Value.Y, 4);
            popup.SetNewsEntryToDisplay(new MyNewsEntry { Title = "Late", Date = "1/12/2021", Text = "" });
            Assert.Equal("1/12/2021", ((MyGuiControlLabel)Control("Date")).Text);
        }

        [Fact]
        public void BadgesListBuyableDlcsOfTheServiceWithTheirStatus()
        {
            MyDLCs.DLCs.Clear();
            MyGameService.InstalledDlcs.Clear();
            MyDLCs.DLCs[1] = new MyDLCs.MyDLC { AppId = 1, CanBuy = true, DisplayName = MyStringId.GetOrCompute("Frostbite") };
            MyDLCs.DLCs[2] = new MyDLCs.MyDLC { AppId = 2, CanBuy = true, ServiceFilter = new System.Collections.Generic.List<string> { MyGameService.Service.ServiceName } };
            MyDLCs.DLCs[3] = new MyDLCs.MyDLC { AppId = 3, CanBuy = false };
            MyDLCs.DLCs[4] = new MyDLCs.MyDLC { AppId = 4, CanBuy = true, ServiceFilter = new System.Collections.Generic.List<string> { "Other" } };
            MyGameService.InstalledDlcs.Add(1);

            MyGameService.IsActive = false;
            Assert.All(MyBadgeHelper.GetBadges(), badge => Assert.Equal(MyGuiControlDlcBadgeWall.MyBannerStatus.NotOwned, badge.Status));
            MyGameService.IsActive = true;
            var badges = MyBadgeHelper.GetBadges();
            MyGameService.IsActive = false;
            MyGameService.InstalledDlcs.Clear();

            Assert.Equal(new uint[] { 1, 2 }, badges.Select(badge => badge.DLCId));
            Assert.Equal("Frostbite", badges[0].DisplayName);
            Assert.Equal(MyGuiControlDlcBadgeWall.MyBannerStatus.InstalledAndEnabled, badges[0].Status);
            Assert.Equal(MyGuiControlDlcBadgeWall.MyBannerStatus.Active, badges[1].Status);
        }

        [Fact]
        public void ScenarioSelectionSortsTheLocalWorldsIntoTheirCategories()
        {
            var scenarios = new MyDefinitionId(typeof(MyObjectBuilder_DefinitionBase), "Scenarios");
            var survival = new MyDefinitionId(typeof(MyObjectBuilder_DefinitionBase), "Survival");
            MyDefinitionManager.Static.AddDefinition(new MyScenarioCategoryDefinition { Id = survival, CategoryNameStringId = "Survival", CategoryPriority = 1 });
            MyDefinitionManager.Static.AddDefinition(new MyScenarioCategoryDefinition { Id = scenarios, CategoryNameStringId = "Scenarios", CategoryPriority = 2 });
            MyLocalCache.WorldInfos.Clear();
            MyLocalCache.WorldInfos.Add(new MyWorldInfo { SessionName = "Earth", GUICategoryId = survival, GUIPriorityInCategoryPC = 1 });
            MyLocalCache.WorldInfos.Add(new MyWorldInfo { SessionName = "Mars", GUICategoryId = survival, GUIPriorityInCategoryPC = 5 });
            MyLocalCache.WorldInfos.Add(new MyWorldInfo { SessionName = "Hidden", GUICategoryId = survival, GUIPriorityInCategoryPC = 0 });

            var screen = new MyGuiScreenNewGameScenarioSelection();
            MyGuiSandbox.AddScreen(screen);
            MyLocalCache.WorldInfos.Clear();

            Assert.Equal(new[] { "Scenarios", "Survival" }, screen.ScenarioCategoryDefinitions.Select(category => category.CategoryNameStringId));
            Assert.Equal(new[] { "Mars", "Earth" }, screen.AllWorldInfosFromConfigDict[survival].Select(world => world.SessionName));
            Assert.Empty(screen.AllWorldInfosFromConfigDict[scenarios]);
        }

        [Fact]
        public void CustomizeScreenAppliesTheOnlineModeAndRefusesAShortName()
        {
            var checkpoint = new MyObjectBuilder_Checkpoint { SessionName = "Frontier", Description = "", OnlineMode = MyOnlineModeEnum.OFFLINE };
            checkpoint.Settings.TotalPCU = MyPlatformGameSettings.LOBBY_TOTAL_PCU_MAX.Value;
            MyLocalCache.Checkpoints["Worlds/Frontier"] = checkpoint;
            var world = new MyWorldInfo { SessionName = "Frontier", ScenarioName = "Frontier", SessionDirectoryPath = "Worlds/Frontier" };

            var screen = new MyGuiScreenScenarioSelectionCustomizeScreen(world, null, true, null);
            MyGuiSandbox.AddScreen(screen);
            MyLocalCache.Checkpoints.Clear();

            Assert.Equal(1, checkpoint.MaxPlayers);
            Assert.Equal(MyPlatformGameSettings.OFFLINE_TOTAL_PCU_MAX, checkpoint.Settings.TotalPCU);
            screen.Controls.OfType<MyGuiControlTextbox>().Single().Text = "Abc";
            ((MyGuiControlButton)screen.Controls.Single(control => control.Name == "Start")).PressButton();
            Assert.Equal("Abc", checkpoint.SessionName);
            var refusal = MyScreenManager.GetFirstScreenOfType<MyGuiScreenMessageBox>();
            Assert.Equal("ErrorNameTooShort", refusal.MessageText.ToString());
        }

        [Fact]
        public void GeneratedBindingReadsAndWritesItsModelThroughTheRegisteredAccessor()
        {
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(MyContractModelRepair), "RewardReputation",
                typeof(EmptyKeys.UserInterface.Generated.DataTemplatesContracts_Bindings.MyContractModelRepair_RewardReputation_PropertyInfo));
            var model = new MyContractModelRepair { RewardReputation = 15 };
            var text = new TextBlock { DataContext = model };
            text.SetBinding(TextBlock.TextProperty, new Binding("RewardReputation") { UseGeneratedBindings = true });

            Assert.Equal(15, text.GetValue(TextBlock.TextProperty));
            text.SetValue(TextBlock.TextProperty, 40);
            Assert.Equal(40, model.RewardReputation);
        }
    }
}
