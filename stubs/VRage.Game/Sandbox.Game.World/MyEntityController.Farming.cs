// Engine stand-in: the player a controller belongs to.
namespace Sandbox.Game.World
{
    public partial class MyEntityController
    {
        public MyPlayer Player { get; set; }
    }
}
