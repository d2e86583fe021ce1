// Engine stand-in: an action whose parameters the user sets (no icon is drawn offline).
using Sandbox.ModAPI.Ingame;
using System.Collections.Generic;
using Sandbox.ModAPI;

namespace Sandbox.Game.Gui
{
    public partial interface IUserCustomizableTerminalAction
    {
        List<TerminalActionParameter> Parameters { get; }

        void SetCustomIconTitle(string title);
    }

    public partial class MyTerminalAction<T>
    {
        public List<TerminalActionParameter> Parameters => ParameterDefinitions;

        public void SetCustomIconTitle(string title) { }
    }
}
