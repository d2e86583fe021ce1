// Engine stand-in: a terminal control of blocks of type T; offline no terminal is shown, so a control only holds its delegates.
using System;
using Sandbox.Game.Entities.Cube;

namespace Sandbox.Game.Gui
{
    public abstract partial class MyTerminalControl<T> : ITerminalControl where T : MyTerminalBlock
    {
        protected MyTerminalControl(string id) => Id = id;

        public string Id { get; }

        public bool SupportsMultipleBlocks { get; set; } = true;

        public Func<T, bool> Visible { get; set; }

        public Func<T, bool> Enabled { get; set; }

        public void UpdateVisual() { }
    }
}
