// Engine stand-in: the sunlight at a point; offline no weather dims it and no planet shades it.
using VRageMath;

namespace Sandbox.Game.SessionComponents
{
    public partial class MySectorWeatherComponent
    {
        public float GetSolarMultiplier(Vector3D position) => 1f;

        public static bool IsOnDarkSide(Vector3D point) => false;
    }
}
