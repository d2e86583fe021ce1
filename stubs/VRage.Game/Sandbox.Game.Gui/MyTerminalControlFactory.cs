// Engine stand-in: the terminal controls and toolbar actions of each block type, as the blocks add them.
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

        private static readonly Dictionary<Type, List<ITerminalAction>> m_actions = new Dictionary<Type, List<ITerminalAction>>();

        // The toolbar actions of each block type, as the block and its components add them.
        public static void AddAction<T>(MyTerminalAction<T> action) where T : MyTerminalBlock
        {
            if (!m_actions.TryGetValue(typeof(T), out List<ITerminalAction> list))
                m_actions[typeof(T)] = list = new List<ITerminalAction>();
            list.Add(action);
        }

        /// <summary>The action of the id that blocks of the type have: one their own type adds, else one of a base type.</summary>
        public static ITerminalAction GetAction(Type blockType, string id)
        {
            for (Type type = blockType; type != null; type = type.BaseType)
            {
                if (m_actions.TryGetValue(type, out List<ITerminalAction> list) && list.Find(action => action.Id == id) is ITerminalAction found)
                    return found;
            }
            return null;
        }

        // Terminal controls that an entity component adds for the blocks it is on, kept under the component's type.
        public static void AddControl<TComponent>(ITerminalControl control) where TComponent : IMyTerminalControlsProviderComponent
        {
            if (!m_controls.TryGetValue(typeof(TComponent), out List<ITerminalControl> list))
                m_controls[typeof(TComponent)] = list = new List<ITerminalControl>();
            list.Add(control);
        }
    }
}
