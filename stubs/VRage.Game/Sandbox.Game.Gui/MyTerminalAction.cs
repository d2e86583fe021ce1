// Engine stand-in: a toolbar action of blocks of type T: its name, icon, what it does and how it is written.
using Sandbox.ModAPI.Ingame;
using System;
using System.Collections.Generic;
using System.Text;
using Sandbox.Game.Entities.Cube;
using Sandbox.ModAPI;
using VRage.Collections;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalAction<T> : IUserCustomizableTerminalAction where T : MyTerminalBlock
    {
        public MyTerminalAction(string id, StringBuilder name, string icon)
        {
            Id = id;
            Name = name;
        }

        public MyTerminalAction(string id, StringBuilder name, Action<T, ListReader<TerminalActionParameter>> action, Func<T, bool> enabled, string icon)
            : this(id, name, icon) => ParameterizedAction = action;

        public string Id { get; }
        public StringBuilder Name { get; }
        public Action<T> Action { get; set; }
        public Action<T, ListReader<TerminalActionParameter>> ParameterizedAction { get; }
        public Action<T, StringBuilder> Writer { get; set; }
        public Action<IUserCustomizableTerminalAction, Action<bool>> DoUserParameterRequestWithItem { get; set; }
        public List<TerminalActionParameter> ParameterDefinitions { get; } = new List<TerminalActionParameter>();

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

    public static partial class MyTerminalActionIcons
    {
        public const string TOGGLE = "Toggle";
        public const string SET_VALUE = "SetValue";
    }
}
