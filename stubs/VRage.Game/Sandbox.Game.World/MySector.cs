// Engine stand-in: the sector's environment (the sun's direction).
using VRageMath;

namespace Sandbox.Game.World
{
    public static partial class MySector
    {
        public static Vector3 DirectionToSunNormalized = new Vector3(0f, 1f, 0f);
    }
}
