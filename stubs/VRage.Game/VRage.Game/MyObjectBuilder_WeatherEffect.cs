// Engine stand-in: a weather in the sector: its definition's subtype, sphere and intensity.
using VRage.ObjectBuilders;
using VRageMath;

namespace VRage.Game
{
    public partial class MyObjectBuilder_WeatherEffect : MyObjectBuilder_Base
    {
        public string Weather;

        public Vector3D Position;

        public float Radius;

        public float Intensity = 1f;
    }
}
