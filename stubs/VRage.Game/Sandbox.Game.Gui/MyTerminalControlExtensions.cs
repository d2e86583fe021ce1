// Engine stand-in: adds the toolbar actions of a terminal control (offline no toolbar lists them).
using System;
using Sandbox.Game.Entities.Cube;

namespace Sandbox.Game.Gui
{
    public static partial class MyTerminalControlExtensions
    {
        public static void EnableActions<TBlock>(this MyTerminalControlSlider<TBlock> slider, float step = 0.05f, Func<TBlock, bool> enabled = null, Func<TBlock, bool> callable = null) where TBlock : MyTerminalBlock { }

        public static void EnableAction<TBlock>(this MyTerminalControlCheckbox<TBlock> checkbox, Func<TBlock, bool> enabled = null) where TBlock : MyTerminalBlock { }

        public static void EnableOnOffActions<TBlock>(this MyTerminalControlCheckbox<TBlock> checkbox, Func<TBlock, bool> enabled = null) where TBlock : MyTerminalBlock { }

        // Adds the toolbar actions of switches and buttons (offline no toolbar lists them).
        public static void EnableToggleAction<TBlock>(this MyTerminalControlOnOffSwitch<TBlock> onOff, Func<TBlock, bool> enabled = null) where TBlock : MyTerminalBlock { }

        public static void EnableOnOffActions<TBlock>(this MyTerminalControlOnOffSwitch<TBlock> onOff, Func<TBlock, bool> enabled = null) where TBlock : MyTerminalBlock { }

        public static void EnableAction<TBlock>(this MyTerminalControlButton<TBlock> button, string icon = null, Func<TBlock, bool> enabled = null) where TBlock : MyTerminalBlock { }
    }
}
