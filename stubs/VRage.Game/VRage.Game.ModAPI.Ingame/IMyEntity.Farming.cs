// Engine stand-in: where a script entity is.
using VRageMath;

namespace VRage.Game.ModAPI.Ingame
{
    public partial interface IMyEntity
    {
        Vector3D GetPosition();
    }
}
