// Engine stand-in: the mod interface of a block that may be switched on and off.
using System;

namespace Sandbox.ModAPI
{
    public partial interface IMyFunctionalBlock : IMyTerminalBlock
    {
        bool Enabled { get; }

        event Action<IMyTerminalBlock> EnabledChanged;
    }
}
