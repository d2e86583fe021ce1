// Engine stand-in: the terminal screen; offline it is never open.
namespace Sandbox.Game.Gui
{
    public partial class MyGuiScreenTerminal
    {
        public static bool IsOpen => false;
    }
}
