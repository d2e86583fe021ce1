// Engine stand-in: the economy's settings: the reputation band in which a faction counts as friendly.
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MySessionComponentEconomyDefinition : MyDefinitionBase
    {
        public int ReputationFriendlyMin;

        public int ReputationFriendlyMax;

        // How long an advert shows one station.
        public int AdvertCycleTime;
    }
}
