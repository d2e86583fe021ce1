// Engine stand-in: the player's grid clipboard.
namespace Sandbox.Game.SessionComponents.Clipboard
{
    public partial class MyClipboardComponent
    {
        public static MyClipboardComponent Static { get; } = new MyClipboardComponent();

        public bool IsActive { get; set; }
    }
}
