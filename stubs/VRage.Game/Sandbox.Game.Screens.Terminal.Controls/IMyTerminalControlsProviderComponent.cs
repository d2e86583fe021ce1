// Engine stand-in: a component that adds terminal controls to its block.
using Sandbox.Game.Entities.Cube;

namespace Sandbox.Game.Screens.Terminal.Controls
{
    public partial interface IMyTerminalControlsProviderComponent
    {
        int TerminalControlCreationPriority { get; }

        void CreateTerminalControls<T>() where T : MyTerminalBlock;
    }
}
