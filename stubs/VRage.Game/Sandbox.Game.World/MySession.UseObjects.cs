// Engine stand-in: the entity this machine's player controls, and the admin powers switched on.
using Sandbox.Game.Entities;
using VRage.Game;

namespace Sandbox.Game.World
{
    public partial class MySession
    {
        public IMyControllableEntity ControlledEntity => LocalHumanPlayer?.Controller?.ControlledEntity;

        public AdminSettingsEnum AdminSettings { get; set; }
    }
}
