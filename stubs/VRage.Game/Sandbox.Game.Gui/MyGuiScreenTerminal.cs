// Engine stand-in: the terminal screen; offline it is never open.
using Sandbox.Game.Entities.Character;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
namespace Sandbox.Game.Gui
{
    public partial class MyGuiScreenTerminal
    {
        public static bool IsOpen => false;

        // Opening the terminal on a page for a character and a block; offline no terminal is drawn, so it stays closed.
        private static MyTerminalPageEnum m_currentPage = MyTerminalPageEnum.None;

        /// <summary>The entity the open terminal shows (none while it is closed).</summary>
        public static MyEntity InteractedEntity { get; private set; }

        /// <summary>Opens the terminal on a page for an entity (a block is told it is open); offline nothing is drawn, the page and entity are kept.</summary>
        public static void Show(MyTerminalPageEnum page, MyCharacter user, MyEntity interactedEntity)
        {
            m_currentPage = page;
            InteractedEntity = interactedEntity;
            (interactedEntity as Sandbox.Game.Entities.Cube.MyTerminalBlock)?.OnOpenedInTerminal(true);
        }

        public static MyTerminalPageEnum GetCurrentScreen() => m_currentPage;
    }
}
