// Engine stand-in: a planet's generator definition (its radiation settings).
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyPlanetGeneratorDefinition : MyDefinitionBase
    {
        public float RadiationGain;

        public float? RadiationStartHeight;

        public float? RadiationEndHeight;

        public float SolarRadiationProtectionFactor;
    }
}
