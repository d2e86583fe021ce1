// Engine stand-in: the player's settings; the GUI is fully opaque.
namespace Sandbox.Engine.Utils
{
    public partial class MyConfig
    {
        public float UIOpacity { get; set; } = 1f;
        public float UIBkOpacity { get; set; } = 1f;
    }
}
