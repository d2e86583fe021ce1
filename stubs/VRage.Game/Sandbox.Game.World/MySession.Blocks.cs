// Engine stand-in: whether the session runs a simplified simulation (offline it does not).
namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public bool SimplifiedSimulation { get; set; }
    }
}
