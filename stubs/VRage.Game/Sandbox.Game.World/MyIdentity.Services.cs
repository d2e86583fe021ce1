// Engine stand-in: the identity's name as shown with its platform, and its block limits.
namespace Sandbox.Game.World
{
    public partial class MyIdentity
    {
        public string DisplayPlatformName => DisplayName;

        public MyBlockLimits BlockLimits { get; set; } = new MyBlockLimits();
    }
}
