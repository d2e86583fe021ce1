// Engine stand-in: the world settings of radiation and food.
namespace VRage.Game
{
    public partial class MyObjectBuilder_SessionSettings
    {
        public bool EnableRadiation = true;
        public float SolarRadiationIntensity = 1f;
        public float FoodConsumptionRate = 1f;
    }
}
