// Engine stand-in: opening the terminal on a page for a character and a block; offline no terminal is drawn, so it stays closed.
using Sandbox.Game.Entities.Character;
using VRage.Game.Entity;
using VRage.Game.ModAPI;

namespace Sandbox.Game.Gui
{
    public partial class MyGuiScreenTerminal
    {
        public static void Show(MyTerminalPageEnum page, MyCharacter user, MyEntity interactedEntity) { }
    }
}
