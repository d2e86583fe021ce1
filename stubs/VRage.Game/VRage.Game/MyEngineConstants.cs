// Engine stand-in: the engine's constants (60 updates a second).
namespace VRage.Game
{
    public static partial class MyEngineConstants
    {
        public const float UPDATE_STEP_SIZE_IN_SECONDS = 1f / 60f;
    }
}
