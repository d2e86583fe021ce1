// Engine stand-in: the GUI's shared colors and textures.
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public static partial class MyGuiConstants
    {
        public static readonly Vector4 SCREEN_BACKGROUND_COLOR = new Vector4(0.14f, 0.17f, 0.2f, 1f);
        public static readonly Vector4 ACTIVE_BACKGROUND_COLOR = new Vector4(0.4f, 0.5f, 0.56f, 1f);
        public static readonly MyGuiCompositeTexture TEXTURE_NEWS_BACKGROUND = new MyGuiCompositeTexture("Textures\\GUI\\Controls\\news_background.dds");
    }
}
