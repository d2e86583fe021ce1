// Engine stand-in: the gravity of the world; no planet pulls, so nothing is in natural gravity.
using VRageMath;

namespace Sandbox.Game.GameSystems
{
    public partial class MyGravityProviderSystem
    {
        public static bool IsPositionInNaturalGravity(Vector3D position, double sphereSize = 0) => false;

        // Natural gravity; offline there are no planets, so there is none.
        public static Vector3 CalculateNaturalGravityInPoint(Vector3D point) => Vector3.Zero;
    }
}
