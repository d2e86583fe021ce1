// Engine stand-in: the mod interface of a block that may be switched on and off.
using System;
using Sandbox.ModAPI;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyFunctionalBlock : IMyFunctionalBlock
    {
        private Action<IMyTerminalBlock> m_enabledChangedModApi;

        event Action<IMyTerminalBlock> IMyFunctionalBlock.EnabledChanged
        {
            add => m_enabledChangedModApi += value;
            remove => m_enabledChangedModApi -= value;
        }
    }
}
