// Engine stand-in: the control of a grid group.
using VRage.Game.Entity;

namespace Sandbox.Game.GameSystems
{
    public partial class MyGroupControlSystem
    {
        public MyEntity RelativeDampeningEntity { get; set; }
    }
}
