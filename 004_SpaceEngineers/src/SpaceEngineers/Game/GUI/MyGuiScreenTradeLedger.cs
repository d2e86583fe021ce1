/*
 * Screen that shows the trade ledger view for a trade ledger view model at full window size, and
 * logs its opening and closing.
 */
using Sandbox.Definitions;
using Sandbox.Game;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.Screens.ViewModels;
using Sandbox.Graphics.GUI;
using VRageMath;
using VRageRender;
using Sandbox.Game.Entities;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Library.Utils;
using VRage.Utils;

using EmptyKeys.UserInterface.Controls;
using Sandbox;
using Sandbox.Game.GuiDriver.Elements;
using EmptyKeys.UserInterface.Generated;

namespace SpaceEngineers.Game.GUI
{
    public class MyGuiScreenTradeLedger : MyGuiScreenMvvmBase
    {
        /// <summary>
        /// Accepts only a trade ledger view model, which the base class binds to the view made in
        /// CreateView.
        /// </summary>
        public MyGuiScreenTradeLedger(MyTradeLedgerViewModel viewModel)
            : base(viewModel)
        {
            MyLog.Default.WriteLine("MyGuiScreenTradeLedger OPEN");
        }

        public override string GetFriendlyName()
        {
            return "MyGuiScreenTradeLedger";
        }

        /// <summary>
        /// The view is built at the current screen size, so it covers the whole window.
        /// </summary>
        public override UIRoot CreateView()
        {
            return new TradeLedgerView(MySandboxGame.ScreenSize.X, MySandboxGame.ScreenSize.Y);
        }

        /// <summary>
        /// Logs the close, then lets the base class close the screen and returns its result.
        /// </summary>
        public override bool CloseScreen(bool isUnloading = false)
        {
            MyLog.Default.WriteLine("MyGuiScreenTradeLedger CLOSE");
            return base.CloseScreen(isUnloading);
        }



    }
}
