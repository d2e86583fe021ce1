// Engine stand-in: a texture of a control, named by its file; its smallest size on screen is not known offline.
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiCompositeTexture
    {
        public MyGuiCompositeTexture(string texture = null) => Texture = texture;

        public string Texture { get; }
        public Vector2 MinSizeGui { get; set; }

        public void MarkDirty() { }
    }
}
