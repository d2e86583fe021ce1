// Engine stand-in: the open screens; adding a screen loads its content, closing it removes it.
using System.Collections.Generic;
using System.Linq;

namespace Sandbox.Graphics.GUI
{
    public static partial class MyScreenManager
    {
        public static List<MyGuiScreenBase> Screens { get; } = new List<MyGuiScreenBase>();

        public static void AddScreen(MyGuiScreenBase screen)
        {
            Screens.Add(screen);
            screen.LoadContent();
        }

        public static void RemoveScreen(MyGuiScreenBase screen)
        {
            Screens.Remove(screen);
        }

        public static void GetControlsUnderMouseCursor(List<MyGuiControlBase> controls, bool visibleOnly) { }

        public static T GetFirstScreenOfType<T>() where T : MyGuiScreenBase
        {
            return Screens.OfType<T>().FirstOrDefault();
        }
    }
}
