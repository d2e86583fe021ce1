// Engine stand-in: an image of a GUI screen, named by its textures.
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlImage : MyGuiControlBase
    {
        public MyGuiControlImage(Vector2? position = null, Vector2? size = null, Vector4? backgroundColor = null, string backgroundTexture = null, string[] textures = null,
            string toolTip = null, MyGuiDrawAlignEnum originAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER)
        {
            Position = position ?? Vector2.Zero;
            Size = size ?? Vector2.Zero;
            Textures = textures;
            OriginAlign = originAlign;
        }

        public string[] Textures { get; private set; }

        public void SetTexture(string texture) => Textures = new[] { texture };
    }
}
