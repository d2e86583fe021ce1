// Engine stand-in: adds the toolbar actions of a terminal control, under the control's id, for the control's block type.
using System;
using System.Text;
using Sandbox.Game.Entities.Cube;

namespace Sandbox.Game.Gui
{
    public static partial class MyTerminalControlExtensions
    {
        /// <summary>"Increase" and "Decrease" with the slider's id: its value moves by the step, a fraction of its range.</summary>
        public static void EnableActions<TBlock>(this MyTerminalControlSlider<TBlock> slider, float step = 0.05f, Func<TBlock, bool> enabled = null, Func<TBlock, bool> callable = null) where TBlock : MyTerminalBlock
        {
            Func<TBlock, bool> allowed = block => (enabled?.Invoke(block) ?? true) && (callable?.Invoke(block) ?? true);
            AddAction("Increase" + slider.Id, block => slider.Step(block, step), allowed);
            AddAction("Decrease" + slider.Id, block => slider.Step(block, -step), allowed);
        }

        public static void EnableAction<TBlock>(this MyTerminalControlCheckbox<TBlock> checkbox, Func<TBlock, bool> enabled = null) where TBlock : MyTerminalBlock =>
            AddAction(checkbox.Id, block => checkbox.Setter(block, !checkbox.Getter(block)), enabled);

        public static void EnableOnOffActions<TBlock>(this MyTerminalControlCheckbox<TBlock> checkbox, Func<TBlock, bool> enabled = null) where TBlock : MyTerminalBlock
        {
            AddAction(checkbox.Id + "_On", block => checkbox.Setter(block, true), enabled);
            AddAction(checkbox.Id + "_Off", block => checkbox.Setter(block, false), enabled);
        }

        public static void EnableToggleAction<TBlock>(this MyTerminalControlOnOffSwitch<TBlock> onOff, Func<TBlock, bool> enabled = null) where TBlock : MyTerminalBlock =>
            AddAction(onOff.Id, block => onOff.Setter(block, !onOff.Getter(block)), enabled);

        public static void EnableOnOffActions<TBlock>(this MyTerminalControlOnOffSwitch<TBlock> onOff, Func<TBlock, bool> enabled = null) where TBlock : MyTerminalBlock
        {
            AddAction(onOff.Id + "_On", block => onOff.Setter(block, true), enabled);
            AddAction(onOff.Id + "_Off", block => onOff.Setter(block, false), enabled);
        }

        public static void EnableAction<TBlock>(this MyTerminalControlButton<TBlock> button, string icon = null, Func<TBlock, bool> enabled = null) where TBlock : MyTerminalBlock =>
            AddAction(button.Id, block => button.Action(block), enabled);

        private static void AddAction<TBlock>(string id, Action<TBlock> action, Func<TBlock, bool> enabled) where TBlock : MyTerminalBlock =>
            MyTerminalControlFactory.AddAction(new MyTerminalAction<TBlock>(id, new StringBuilder(id), null) { Action = action, Enabled = enabled });
    }
}
