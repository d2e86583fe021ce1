// Engine stand-in: a weapon block (a gun or a turret): whether it is told to shoot.
using Sandbox.Game.Entities.Cube;

namespace Sandbox.Game.Weapons
{
    public partial class MyUserControllableGun : MyFunctionalBlock
    {
        public bool IsShooting { get; private set; }

        public void SetShooting(bool shooting) => IsShooting = shooting;
    }

    public partial class MyLargeTurretBase : MyUserControllableGun
    {
    }
}
