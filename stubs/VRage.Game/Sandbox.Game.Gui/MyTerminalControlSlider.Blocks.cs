// Engine stand-in: whether a slider's value is shown as a whole number.
namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlSlider<T>
    {
        public bool ParseAsInteger { get; set; }
    }
}
