// Engine stand-in: the GUI's screen factory: a view model MyXViewModel opens the game's screen MyGuiScreenX (registered by the host), added to the screen manager.
using System;
using System.Collections.Generic;
using Sandbox.Game.Screens.ViewModels;
using Sandbox.Graphics.GUI;

namespace Sandbox.Game.Gui
{
    public partial class MyGuiScreenFactoryService : IMyGuiScreenFactoryService
    {
        public static Dictionary<string, Type> ScreenTypes { get; } = new Dictionary<string, Type>();

        public bool IsAnyScreenOpen { get; set; }

        public void CreateScreen(MyViewModelBase viewModel)
        {
            string name = viewModel.GetType().Name;
            if (name.StartsWith("My") && name.EndsWith("ViewModel") && ScreenTypes.TryGetValue("MyGuiScreen" + name.Substring(2, name.Length - 11), out Type screenType))
                MyGuiSandbox.AddScreen(MyGuiSandbox.CreateScreen(screenType, viewModel));
        }
    }
}
