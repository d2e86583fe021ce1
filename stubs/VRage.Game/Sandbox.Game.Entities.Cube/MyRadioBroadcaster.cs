// Engine stand-in: a radio broadcaster: whether it is on, and whether it is to be.
namespace Sandbox.Game.Entities.Cube
{
    public partial class MyRadioBroadcaster
    {
        public bool Enabled { get; set; } = true;

        public bool WantsToBeEnabled { get; set; } = true;
    }
}
