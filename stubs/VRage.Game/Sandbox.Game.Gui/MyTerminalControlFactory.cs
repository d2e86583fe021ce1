// Engine stand-in: the terminal controls of each block type, as the blocks add them.
using System;
using System.Collections.Generic;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Screens.Terminal.Controls;

namespace Sandbox.Game.Gui
{
    public static partial class MyTerminalControlFactory
    {
        private static readonly Dictionary<Type, List<ITerminalControl>> m_controls = new Dictionary<Type, List<ITerminalControl>>();

        public static bool AreControlsCreated<T>() => m_controls.ContainsKey(typeof(T));

        public static void AddControl<T>(MyTerminalControl<T> control) where T : MyTerminalBlock
        {
            if (!m_controls.TryGetValue(typeof(T), out List<ITerminalControl> list))
                m_controls[typeof(T)] = list = new List<ITerminalControl>();
            list.Add(control);
        }

        public static List<ITerminalControl> GetControls(Type blockType) =>
            m_controls.TryGetValue(blockType, out List<ITerminalControl> list) ? list : new List<ITerminalControl>();

        // The toolbar actions of each block type; offline no toolbar lists them.
        public static void AddAction<T>(MyTerminalAction<T> action) where T : MyTerminalBlock { }

        // Terminal controls that an entity component adds for the blocks it is on, kept under the component's type.
        public static void AddControl<TComponent>(ITerminalControl control) where TComponent : IMyTerminalControlsProviderComponent
        {
            if (!m_controls.TryGetValue(typeof(TComponent), out List<ITerminalControl> list))
                m_controls[typeof(TComponent)] = list = new List<ITerminalControl>();
            list.Add(control);
        }
    }
}
