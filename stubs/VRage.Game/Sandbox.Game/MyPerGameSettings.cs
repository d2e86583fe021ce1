// Engine stand-in: the settings of this game for the engine: which screen classes it uses.
using System;

namespace Sandbox.Game
{
    public static partial class MyPerGameSettings
    {
        public static partial class GUI
        {
            public static Type ToolbarConfigScreen;
        }
    }
}
