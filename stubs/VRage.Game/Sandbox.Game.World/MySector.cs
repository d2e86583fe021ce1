// Engine stand-in: the sector's environment (the sun's direction).
using Sandbox.Definitions;
using VRage.Game.Utils;
using VRageMath;

namespace Sandbox.Game.World
{
    public static partial class MySector
    {
        public static Vector3 DirectionToSunNormalized = new Vector3(0f, 1f, 0f);

        // The sector's environment definition: the ships' speed limits.
        public static MyEnvironmentDefinition EnvironmentDefinition { get; set; } = new MyEnvironmentDefinition();

        // The main camera, at the origin looking forward.
        public static MyCamera MainCamera = new MyCamera();
    }
}
