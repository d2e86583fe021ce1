/*
 * Screen that shows the plant management view for a given view model, sized to the game window,
 * and logs when it opens and closes.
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
        using VRage.Utils;

namespace SpaceEngineers.Game.GUI
{
    public class MyGuiScreenPlantManagement : MyGuiScreenMvvmBase
    {

        /// <summary>
        /// The view model goes to the MVVM base, which binds it to the view built in CreateView.
        /// </summary>
        public MyGuiScreenPlantManagement(MyViewModelBase viewModel)
            : base(viewModel)
        {
            MyLog.Default.WriteLine("MyGuiScreenPlantManagement OPEN");
        }

        public override string GetFriendlyName()
        {
            return "MyGuiScreenPlantManagement";
        }

        /// <summary>
        /// The view is built at the current screen size, so it covers the whole window.
        /// </summary>
        public override UIRoot CreateView()
        { 
            return new PlantManagementView(MySandboxGame.ScreenSize.X, MySandboxGame.ScreenSize.Y);
        }

        /// <summary>
        /// Logs the close before handing it to the base class, whose result is returned unchanged.
        /// </summary>
        public override bool CloseScreen(bool isUnloading = false)
        {
            MyLog.Default.WriteLine("MyGuiScreenPlantManagement CLOSE");
            return base.CloseScreen(isUnloading);
        }
    }
}
