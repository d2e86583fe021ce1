// Engine stand-in: raised when a grid's power state changes.
using System;

namespace Sandbox.Game.GameSystems
{
    public partial class MyCubeGridSystems
    {
        public event Action<long, bool, string> GridPowerStateChanged;
    }
}
