// Engine stand-in: a light in the scene: its switch, colour, reach, falloff, intensity and glare (offline nothing is lit).
using VRageMath;
using VRageRender.Lights;

namespace Sandbox.Game.Lights
{
    public partial class MyLight
    {
        public Vector4 Color { get; private set; }
        public float Range { get; private set; }
        public bool LightOn { get; set; }
        public bool GlareOn { get; set; }
        public float Falloff { get; set; }
        public float Intensity { get; set; }
        public float GlareIntensity { get; set; }
        public float GlareQuerySize { get; set; }
        public float GlareSize { get; set; }
        public MyGlareTypeEnum GlareType { get; set; }
        public object SubGlares { get; set; }

        public void Start(Vector4 color, float range, string debugName)
        {
            Color = color;
            Range = range;
        }

        public void UpdateLight() { }
    }
}
