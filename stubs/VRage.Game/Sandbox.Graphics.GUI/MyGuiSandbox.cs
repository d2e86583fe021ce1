// Engine stand-in: the GUI: added screens go to the screen manager; offline none is drawn.
using System;

namespace Sandbox.Graphics.GUI
{
    public static partial class MyGuiSandbox
    {
        public static MyGuiScreenBase CreateScreen(Type screenType, params object[] args) =>
            screenType == null ? null : Activator.CreateInstance(screenType, args) as MyGuiScreenBase;

        public static void AddScreen(MyGuiScreenBase screen) => MyScreenManager.AddScreen(screen);
    }
}
