// Engine stand-in: the entity's render object and its emissive parts (nothing is drawn offline).
using VRage.Game.Components;
using VRageMath;

namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        public MyRenderComponentBase Render { get; set; } = new MyRenderComponentBase();

        public void SetEmissiveParts(string emissiveName, Color emissivePartColor, float emissivity) { }
    }
}
