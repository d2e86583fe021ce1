// Engine stand-in: the contract generator's pricing: rewards and durations are left at zero, which the callers raise to the type's minimum.
using Sandbox.Definitions;
using VRage.Library.Utils;

namespace Sandbox.Game.World.Generator
{
    public partial class MyContractTypeBaseStrategy
    {
        public const int TICKS_TO_LIVE = 5 * 60 * 60;

        public static long GetHaulingMoneyReward(long minimumMoney, double distance, long uraniumPrice) => 0;

        public static long GetUraniumPrice(MyMinimalPriceCalculator calculator) => 0;
    }

    public partial class MyContractTypeGridHaulingStrategy : MyContractTypeBaseStrategy
    {
        public static MyTimeSpan GetDuration(MyContractTypeGridHaulingDefinition definition, double distance) => default;
    }

    public partial class MyMinimalPriceCalculator
    {
    }
}
