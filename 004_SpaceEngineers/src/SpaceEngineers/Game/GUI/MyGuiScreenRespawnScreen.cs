/*
 * Screen that shows the respawn view for a respawn view model at full window size, and logs its
 * opening and closing.
 */
using Sandbox.Game;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.Screens.ViewModels;
using Sandbox.Graphics.GUI;
using Sandbox.Graphics.TransparentGeometry.Particles;
using VRageMath;
using EmptyKeys.UserInterface.Controls;
using Sandbox;
using Sandbox.Game.GuiDriver.Elements;
using EmptyKeys.UserInterface.Generated;
using VRage.Input;
        using VRage.Utils;

namespace SpaceEngineers.Game.GUI
{
    public class MyGuiScreenRespawnScreen : MyGuiScreenMvvmBase
    {
        /// <summary>
        /// Accepts only a respawn view model, which the base class binds to the view made in
        /// CreateView.
        /// </summary>
        public MyGuiScreenRespawnScreen(MyRespawnScreenViewModel viewModel)
            : base(viewModel)
        {
            MyLog.Default.WriteLine("MyRespawnScreenViewModel OPEN");
        }

        public override string GetFriendlyName()
        {
            return "MyGuiScreenRespawnScreen";
        }

        /// <summary>
        /// Reads whether a gamepad was used last, then builds the same full-window respawn view
        /// either way.
        /// </summary>
        public override UIRoot CreateView()
        {
            bool isUsingGamepad = MyInput.Static.IsJoystickLastUsed;
            return new RespawnScreen(MySandboxGame.ScreenSize.X, MySandboxGame.ScreenSize.Y);
        }

        /// <summary>
        /// Logs the close, then lets the base class close the screen and returns its result.
        /// </summary>
        public override bool CloseScreen(bool isUnloading = false)
        {
            MyLog.Default.WriteLine("MyGuiScreenRespawnScreen CLOSE");
            return base.CloseScreen(isUnloading);
        }



    }
}
