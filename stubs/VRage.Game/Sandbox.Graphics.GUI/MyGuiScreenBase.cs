// Engine stand-in: a GUI screen; offline none is drawn, and one closes when the game closes it.
using System;

namespace Sandbox.Graphics.GUI
{
    public abstract partial class MyGuiScreenBase
    {
        /// <summary>Raised with the screen and whether the game is unloading.</summary>
        public event Action<MyGuiScreenBase, bool> Closed;
    }
}
