// Engine stand-in: a list box's focus mode (see MyTerminalControlListbox).
namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlListbox<T>
    {
        public bool SimpleFocusMode { get; set; }
    }
}
