// Engine stand-in: a block whose turret targeting system aims for it.
using Sandbox.Game.Weapons;

namespace Sandbox.Game.Entities.Interfaces
{
    public partial interface IMyTargetingReceiver
    {
        MyLargeTurretTargetingSystem TargetingSystem { get; }
    }
}
