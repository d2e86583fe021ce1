// Engine stand-in: the GUI manager's screen coordinates (a 1920 x 1080 screen).
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics
{
    public static partial class MyGuiManager
    {
        public static Vector2 GetHudPixelCoordFromNormalizedCoord(Vector2 normalizedCoord) => new Vector2(normalizedCoord.X * 1920f, normalizedCoord.Y * 1080f);

        // The GUI's coordinates and texts: a 1920 x 1080 screen, and offline no text is measured or drawn.
        public static Vector2 MouseCursorPosition => Vector2.Zero;

        public static Vector2 GetNormalizedCoordinateFromScreenCoordinate(Vector2 screenCoordinate) => new Vector2(screenCoordinate.X / 1920f, screenCoordinate.Y / 1080f);

        public static Vector2 ComputeFullscreenGuiCoordinate(MyGuiDrawAlignEnum align, int pixelOffsetX = 54, int pixelOffsetY = 54) =>
            new Vector2(pixelOffsetX / 1920f, pixelOffsetY / 1080f);

        public static Vector2 MeasureString(string font, string text, float scale) => Vector2.Zero;

        public static bool DrawString(string font, string text, Vector2 normalizedCoord, float scale) => true;
    }
}
