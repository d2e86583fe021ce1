// Engine stand-in: how long an advert shows one station.
namespace Sandbox.Definitions
{
    public partial class MySessionComponentEconomyDefinition
    {
        public int AdvertCycleTime;
    }
}
