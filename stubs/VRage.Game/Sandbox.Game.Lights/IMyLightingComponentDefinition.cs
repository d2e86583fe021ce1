// Engine stand-in: the ranges of a light's settings, as a lighting definition gives them.
using VRageMath;

namespace Sandbox.Game.Lights
{
    public partial interface IMyLightingComponentDefinition
    {
        MyBounds LightRadius { get; }
        MyBounds LightReflectorRadius { get; }
        MyBounds LightFalloff { get; }
        MyBounds LightIntensity { get; }
        MyBounds LightOffset { get; }
        MyBounds BlinkIntervalSeconds { get; }
        MyBounds BlinkLength { get; }
        MyBounds BlinkOffset { get; }
    }
}
