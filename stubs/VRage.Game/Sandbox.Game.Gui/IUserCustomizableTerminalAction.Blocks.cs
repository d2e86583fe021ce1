// Engine stand-in: an action whose parameters and icon title the user sets.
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

        public string CustomIconTitle { get; private set; }

        public void SetCustomIconTitle(string title) => CustomIconTitle = title;
    }
}
