// Engine stand-in: a terminal block's events of ownership, properties and being opened in the terminal; its name as scripts see it.
using System;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyTerminalBlock : Sandbox.ModAPI.Ingame.IMyTerminalBlock
    {
        public event Action<MyTerminalBlock> OwnershipChanged;

        public event Action<MyTerminalBlock> PropertiesChanged;

        public event Action<MyTerminalBlock, bool> OpenedInTerminal;

        string Sandbox.ModAPI.Ingame.IMyTerminalBlock.CustomName => CustomName.ToString();

        public void OnOpenedInTerminal(bool state) => OpenedInTerminal?.Invoke(this, state);
    }
}
