// Engine stand-in: what a player controls.
using Sandbox.Game.Entities;

namespace Sandbox.Game.World
{
    public partial class MyEntityController
    {
        public IMyControllableEntity ControlledEntity { get; set; }

        // The player a controller belongs to.
        public MyPlayer Player { get; set; }
    }
}
