// Engine stand-in: terminal controls that an entity component adds for the blocks it is on, kept under the component's type.
using Sandbox.Game.Screens.Terminal.Controls;
using System.Collections.Generic;
using Sandbox.Game.EntityComponents;

namespace Sandbox.Game.Gui
{
    public static partial class MyTerminalControlFactory
    {
        public static void AddControl<TComponent>(ITerminalControl control) where TComponent : IMyTerminalControlsProviderComponent
        {
            if (!m_controls.TryGetValue(typeof(TComponent), out List<ITerminalControl> list))
                m_controls[typeof(TComponent)] = list = new List<ITerminalControl>();
            list.Add(control);
        }
    }
}
