using System.Collections;
using System.Linq;
using EmptyKeys.UserInterface;
using EmptyKeys.UserInterface.Controls;
using EmptyKeys.UserInterface.Controls.Primitives;
using EmptyKeys.UserInterface.Data;
using EmptyKeys.UserInterface.Generated;
using Sandbox;
using Sandbox.Game.Screens.Models;
using Sandbox.Game.Screens.ViewModels;
using Sandbox.Graphics.GUI;
using SpaceEngineers.Game.GUI;
using VRageMath;
using Xunit;

namespace Game.Tests
{
    /// <summary>J24-J27: the game's screens, opened as the engine opens them, with their generated views and bindings.</summary>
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
