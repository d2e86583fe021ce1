// Engine stand-in: the player's block builder.
namespace Sandbox.Game.Entities
{
    public partial class MyCubeBuilder
    {
        public static MyCubeBuilder Static { get; } = new MyCubeBuilder();

        public bool IsActivated { get; set; }
    }
}
