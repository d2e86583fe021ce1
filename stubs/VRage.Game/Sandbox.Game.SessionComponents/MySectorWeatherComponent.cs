// Engine stand-in: the weather of the sector (in every world): each weather is a sphere with its intensity.
using System.Collections.Generic;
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
    }
}
