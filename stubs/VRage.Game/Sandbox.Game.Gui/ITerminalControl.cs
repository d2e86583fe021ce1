// Engine stand-in: a control of the block terminal.
namespace Sandbox.Game.Gui
{
    public partial interface ITerminalControl
    {
        string Id { get; }

        void UpdateVisual();
    }
}
