// Engine stand-in: the ship HUD: a grid's height above the surface of the planet closest to it (float.MaxValue with no planet).
using Sandbox.Game.Entities.Planet;
using VRage.Game.ModAPI;

namespace Sandbox.Game.Gui
{
    public partial class MyGuiScreenHudSpace
    {
        public static float GetHeightAboveSurface(IMyCubeGrid grid) => MyPlanets.Static.GetHeightFromSurface(grid.PositionComp.GetPosition());
    }
}
