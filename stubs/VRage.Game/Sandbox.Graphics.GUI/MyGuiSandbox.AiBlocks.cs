// Engine stand-in: the dialog that asks for an action's value; offline no dialog is shown (see MyGuiSandbox).
using System;
using Sandbox.Game.Gui;
using VRage.Utils;

namespace Sandbox.Graphics.GUI
{
    public static partial class MyGuiSandbox
    {
        public static void ShowSetValueActionDialog(IUserCustomizableTerminalAction item, Action<bool> callback, float min, float max, float defaultValue, string format,
            MyStringId title, bool isInteger, float step, Func<float, float> toDisplay, Func<float, float> fromDisplay) { }
    }
}
