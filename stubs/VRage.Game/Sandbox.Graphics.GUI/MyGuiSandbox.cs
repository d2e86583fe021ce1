// Engine stand-in: the GUI: added screens go to the screen manager; offline none is drawn.
using System;
using Sandbox.Game.Gui;
using VRage.Utils;

namespace Sandbox.Graphics.GUI
{
    public static partial class MyGuiSandbox
    {
        public static MyGuiScreenBase CreateScreen(Type screenType, params object[] args) =>
            screenType == null ? null : Activator.CreateInstance(screenType, args) as MyGuiScreenBase;

        public static void AddScreen(MyGuiScreenBase screen) => MyScreenManager.AddScreen(screen);

        // The dialog that asks for an action's value; offline no dialog is shown.
        public static void ShowSetValueActionDialog(IUserCustomizableTerminalAction item, Action<bool> callback, float min, float max, float defaultValue, string format,
            MyStringId title, bool isInteger, float step, Func<float, float> toDisplay, Func<float, float> fromDisplay) { }

        // A screen of a given class made with its arguments.
        public static T CreateScreen<T>(params object[] args) where T : MyGuiScreenBase => (T)CreateScreen(typeof(T), args);
    }
}
