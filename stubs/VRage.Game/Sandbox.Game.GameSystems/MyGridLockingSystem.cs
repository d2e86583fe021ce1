// Engine stand-in: a grid's target locks; offline no lock is drawn or announced.
using Sandbox.Game.Entities;

namespace Sandbox.Game.GameSystems
{
    public partial class MyGridLockingSystem
    {
        public void OnLockChanged(IMyTargetLockingCapableEntity entity) { }
    }
}
