// Engine stand-in: a terminal colour picker: its colour through the block.
using System;
using Sandbox.Game.Entities.Cube;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlColor<T> : MyTerminalControl<T> where T : MyTerminalBlock
    {
        public MyTerminalControlColor(string id, MyStringId title) : base(id) { }

        public Func<T, Color> Getter { get; set; }

        public Action<T, Color> Setter { get; set; }
    }
}
