// Engine stand-in: a large turret's barrel, drawn with the turret (nothing is drawn offline).
namespace Sandbox.Game.Weapons
{
    public partial class MyLargeTurretBase
    {
        public MyLargeBarrelBase Barrel { get; set; }
    }

    public partial class MyLargeBarrelBase
    {
        public virtual void Draw() { }
    }
}
