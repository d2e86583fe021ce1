// Engine stand-in: the colour mask an entity is drawn with (hue, saturation, value).
using VRageMath;

namespace VRage.Game.Components
{
    public partial class MyRenderComponentBase
    {
        public Vector3 ColorMaskHsv { get; set; }
    }
}
