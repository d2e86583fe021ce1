// Engine stand-in: a terminal block hears of each component added to it (see MyTerminalBlock.Init), adds its components' controls and builds its detailed info on entering the scene.
using Sandbox.Game.Screens.Terminal.Controls;
using System;
using System.Collections.Generic;
using Sandbox.Game.EntityComponents;
using VRage.Game.Components.Interfaces;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyTerminalBlock
    {
        protected virtual void Components_ComponentAdded(Type type, IMyEntityComponentBase component) { }

        public override void OnAddedToScene(object source)
        {
            base.OnAddedToScene(source);
            RefreshCustomInfo();
        }

        protected void CreateTerminalsComponentControls<T>(List<IMyTerminalControlsProviderComponent> components) where T : MyTerminalBlock => CreateTerminalsComponentControls<T>();

        protected void CreateTerminalsComponentControls(List<IMyTerminalControlsProviderComponent> components) { }
    }
}
