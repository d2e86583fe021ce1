// Engine stand-in: the temperature (0 freezing, 0.5 comfortable, 1 burning); offline the sector has one temperature, which a world or a test sets.
using VRageMath;

namespace Sandbox.Game.SessionComponents
{
    public partial class MySectorWeatherComponent
    {
        public static float Temperature { get; set; } = 0.5f;

        public static float GetTemperatureInPoint(Vector3D point) => Temperature;

        /// <summary>Five equal bands of 0..1, from extreme freeze to extreme heat.</summary>
        public static MyTemperatureLevel TemperatureToLevel(float temperature) => (MyTemperatureLevel)(int)(MathHelper.Clamp(temperature, 0f, 1f) * 4.999f);
    }
}
