// Engine stand-in: the gun of a weapon: the ammo it fires now.
using Sandbox.Definitions;

namespace Sandbox.Game.Weapons
{
    public partial class MyGunBase : MyDeviceBase
    {
        public MyAmmoDefinition CurrentAmmoDefinition { get; set; }
    }

    public partial class MyDeviceBase
    {
    }
}
