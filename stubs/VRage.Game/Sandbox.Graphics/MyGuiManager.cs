// Engine stand-in: the GUI manager's screen coordinates (a 1920 x 1080 screen).
using VRageMath;

namespace Sandbox.Graphics
{
    public static partial class MyGuiManager
    {
        public static Vector2 GetHudPixelCoordFromNormalizedCoord(Vector2 normalizedCoord) => new Vector2(normalizedCoord.X * 1920f, normalizedCoord.Y * 1080f);
    }
}
