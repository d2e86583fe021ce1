// Engine stand-in: the GUI's shared colors and textures.
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public static partial class MyGuiConstants
    {
        public static readonly Vector4 SCREEN_BACKGROUND_COLOR = new Vector4(0.14f, 0.17f, 0.2f, 1f);
        public static readonly Vector4 ACTIVE_BACKGROUND_COLOR = new Vector4(0.4f, 0.5f, 0.56f, 1f);
        public static readonly Vector4 DISABLED_BUTTON_COLOR = new Vector4(0.5f, 0.5f, 0.5f, 1f);
        public static readonly Vector4 HIGHLIGHT_BACKGROUND_COLOR = new Vector4(0.5f, 0.6f, 0.7f, 1f);
        public static readonly Vector4 HIGHLIGHT_TEXT_COLOR = new Vector4(1f, 1f, 1f, 1f);
        public static readonly Vector4 LABEL_TEXT_COLOR = new Vector4(0.8f, 0.9f, 0.95f, 1f);
        public static readonly Vector2 GUI_OPTIMAL_SIZE = new Vector2(1600f, 1200f);
        public static readonly Vector2 GENERIC_BUTTON_SPACING = new Vector2(0.002f, 0.002f);
        public static readonly Vector2 WORLD_SETTINGS_BUTTON_SIZE = new Vector2(0.095f, 0.04f);
        public static readonly Vector2 MULTILINE_LABEL_BORDER = new Vector2(0.01f, 0.005f);
        public static readonly MyGuiCompositeTexture TEXTURE_RECTANGLE_DARK = new MyGuiCompositeTexture("Textures\\GUI\\Controls\\rectangle_dark_center.dds");
        public static readonly MyGuiCompositeTexture TEXTURE_SCROLLABLE_LIST = new MyGuiCompositeTexture("Textures\\GUI\\Controls\\scrollable_list_center.dds");
        public static readonly MyGuiCompositeTexture TEXTURE_NEWS_BACKGROUND = new MyGuiCompositeTexture("Textures\\GUI\\Controls\\news_background.dds");
    }
}
