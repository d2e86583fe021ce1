// Engine stand-in: the ship HUD; offline there are no planets, so no grid has a surface under it.
using VRage.Game.ModAPI;

namespace Sandbox.Game.Gui
{
    public partial class MyGuiScreenHudSpace
    {
        public static float GetHeightAboveSurface(IMyCubeGrid grid) => float.MaxValue;
    }
}
