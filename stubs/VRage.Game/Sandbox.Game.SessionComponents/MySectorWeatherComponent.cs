// Engine stand-in: the weather of the sector (in every world): each weather is a sphere with its intensity.
using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.Components;
using VRageMath;

namespace Sandbox.Game.SessionComponents
{
    [MySessionComponentDescriptor(MyUpdateOrder.NoUpdate)]
    public partial class MySectorWeatherComponent : MySessionComponentBase
    {
        public readonly List<MyObjectBuilder_WeatherEffect> Weathers = new List<MyObjectBuilder_WeatherEffect>();

        public bool GetWeather(Vector3D position, out MyObjectBuilder_WeatherEffect weather)
        {
            weather = Weathers.Find(w => Vector3D.Distance(w.Position, position) <= w.Radius);
            return weather != null;
        }

        public float GetWeatherIntensity(Vector3D position) => GetWeather(position, out MyObjectBuilder_WeatherEffect weather) ? weather.Intensity : 0f;

        // The sunlight at a point (offline no weather dims it), and whether a planet (a sphere) stands between the point and the sun.
        public float GetSolarMultiplier(Vector3D position) => 1f;

        public static bool IsOnDarkSide(Vector3D point) => Sandbox.Game.Entities.Planet.MyPlanets.GetPlanets().Any(planet =>
        {
            Vector3D toCentre = planet.PositionComp.GetPosition() - point, toSun = MySector.DirectionToSunNormalized;
            return (toCentre - Math.Max(0, Vector3D.Dot(toCentre, toSun)) * toSun).Length() < planet.MaximumRadius;
        });

        // The temperature (0 freezing, 0.5 comfortable, 1 burning); offline the sector has one temperature, which a world or a test sets.
        public static float Temperature { get; set; } = 0.5f;

        public static float GetTemperatureInPoint(Vector3D point) => Temperature;

        /// <summary>Five equal bands of 0..1, from extreme freeze to extreme heat.</summary>
        public static MyTemperatureLevel TemperatureToLevel(float temperature) => (MyTemperatureLevel)(int)(MathHelper.Clamp(temperature, 0f, 1f) * 4.999f);
    }
}
