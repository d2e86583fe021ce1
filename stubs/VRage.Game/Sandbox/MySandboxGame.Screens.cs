// Engine stand-in: the game window's size in pixels, which views are made at.
using VRageMath;

namespace Sandbox
{
    public partial class MySandboxGame
    {
        public static Vector2I ScreenSize { get; set; }
    }
}
