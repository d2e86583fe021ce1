// Engine stand-in: links and the game logo; offline no browser opens and nothing is drawn.
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public enum UrlOpenMode
    {
        SteamOrExternal,
        SteamOrExternalWithConfirm,
        ExternalBrowser
    }

    public static partial class MyGuiSandbox
    {
        public static void OpenUrl(string url, UrlOpenMode openMode) { }

        public static void DrawGameLogo(float transitionAlpha, Vector2 position, float scale) { }
    }
}
