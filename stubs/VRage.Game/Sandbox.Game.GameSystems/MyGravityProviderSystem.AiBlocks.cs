// Engine stand-in: natural gravity; offline there are no planets, so there is none (see MyGravityProviderSystem).
using VRageMath;

namespace Sandbox.Game.GameSystems
{
    public partial class MyGravityProviderSystem
    {
        public static Vector3 CalculateNaturalGravityInPoint(Vector3D point) => Vector3.Zero;
    }
}
