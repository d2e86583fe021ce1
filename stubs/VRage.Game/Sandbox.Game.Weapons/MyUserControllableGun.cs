// Engine stand-in: a weapon block (a gun or a turret); offline it does not shoot.
using Sandbox.Game.Entities.Cube;

namespace Sandbox.Game.Weapons
{
    public partial class MyUserControllableGun : MyFunctionalBlock
    {
        public void SetShooting(bool shooting) { }
    }

    public partial class MyLargeTurretBase : MyUserControllableGun
    {
    }
}
