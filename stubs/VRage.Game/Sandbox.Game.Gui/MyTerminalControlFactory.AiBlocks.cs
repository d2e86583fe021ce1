// Engine stand-in: the toolbar actions of each block type; offline no toolbar lists them (see MyTerminalControlFactory).
using Sandbox.Game.Entities.Cube;

namespace Sandbox.Game.Gui
{
    public static partial class MyTerminalControlFactory
    {
        public static void AddAction<T>(MyTerminalAction<T> action) where T : MyTerminalBlock { }
    }
}
