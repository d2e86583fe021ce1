// Engine stand-in: a weather's definition, with the hazards it carries.
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyWeatherEffectDefinition : MyDefinitionBase
    {
        public class RadiationHazardSource
        {
            public float MinWeatherIntensity;

            public float RadiationGain;
        }

        public class HealthHazardSource
        {
            public float MinWeatherIntensity;

            public float DamageIntervalMin;

            public float DamageIntervalMax;

            public float DamageAmountMin;

            public float DamageAmountMax;

            public string DamageSoundOverride;
        }

        public class HazardNotificationData
        {
            public string Text;

            public string Font;

            public int Duration;

            public float Cooldown;
        }

        public RadiationHazardSource RadiationHazard;

        public HealthHazardSource HealthHazard;

        public HazardNotificationData HazardNotification;
    }
}
