// Engine stand-in: a terminal block hears of each component added to it (see MyTerminalBlock.Init) and adds its components' controls.
using System;
using VRage.Game.Components.Interfaces;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyTerminalBlock
    {
        protected virtual void Components_ComponentAdded(Type type, IMyEntityComponentBase component) { }

        protected void CreateTerminalsComponentControls<T>(object filter) where T : MyTerminalBlock => CreateTerminalsComponentControls<T>();
    }
}
