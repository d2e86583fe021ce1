// Engine stand-in: a weapon with its gun, and where its muzzle is.
using VRageMath;

namespace Sandbox.Game.Weapons
{
    public partial interface IMyGunObject<out T>
    {
        T GunBase { get; }

        Vector3D GetMuzzlePosition();
    }
}
