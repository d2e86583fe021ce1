// Engine stand-in: a toolbar action of blocks of type T: its name, what it does, when it is enabled and how it is written.
using Sandbox.ModAPI.Ingame;
using System;
using System.Collections.Generic;
using System.Text;
using Sandbox.Game.Entities.Cube;
using Sandbox.ModAPI;
using VRage.Collections;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalAction<T> : ITerminalAction, IUserCustomizableTerminalAction where T : MyTerminalBlock
    {
        public MyTerminalAction(string id, StringBuilder name, string icon)
        {
            Id = id;
            Name = name;
        }

        public MyTerminalAction(string id, StringBuilder name, Action<T, ListReader<TerminalActionParameter>> action, Func<T, bool> enabled, string icon)
            : this(id, name, icon)
        {
            ParameterizedAction = action;
            Enabled = enabled;
        }

        public string Id { get; }
        public StringBuilder Name { get; }
        public Action<T> Action { get; set; }
        public Action<T, ListReader<TerminalActionParameter>> ParameterizedAction { get; }
        public Action<T, StringBuilder> Writer { get; set; }
        public Action<IUserCustomizableTerminalAction, Action<bool>> DoUserParameterRequestWithItem { get; set; }
        public List<TerminalActionParameter> ParameterDefinitions { get; } = new List<TerminalActionParameter>();
        public Func<T, bool> Enabled { get; set; }

        /// <summary>Runs the action on a block of type T where it is enabled, with the action's parameters.</summary>
        public bool Apply(MyTerminalBlock block)
        {
            if (!(block is T target) || Enabled?.Invoke(target) == false)
                return false;
            if (Action != null)
                Action(target);
            else
                ParameterizedAction?.Invoke(target, ParameterDefinitions);
            return true;
        }

        // A toolbar action that runs on a block and writes its state.
        public MyTerminalAction(string id, StringBuilder name, Action<T> action, Action<T, StringBuilder> writer, string icon)
            : this(id, name, icon)
        {
            Action = action;
            Writer = writer;
        }
    }

    public partial interface IUserCustomizableTerminalAction
    {
    }

    /// <summary>A toolbar action of some block type, as a toolbar item runs it by its id.</summary>
    public interface ITerminalAction
    {
        string Id { get; }

        bool Apply(MyTerminalBlock block);
    }

    public static partial class MyTerminalActionIcons
    {
        public const string TOGGLE = "Toggle";
        public const string SET_VALUE = "SetValue";
    }
}
