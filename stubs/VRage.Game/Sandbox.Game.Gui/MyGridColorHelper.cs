// Engine stand-in: colours the terminal's block lists by grid; offline no list is drawn, so no grid has a colour.
using Sandbox.Game.Entities;
using VRageMath;

namespace Sandbox.Game.Gui
{
    public partial class MyGridColorHelper
    {
        public void Init(MyCubeGrid mainGrid = null) { }

        public Color? GetGridColor(MyCubeGrid grid) => null;
    }
}
