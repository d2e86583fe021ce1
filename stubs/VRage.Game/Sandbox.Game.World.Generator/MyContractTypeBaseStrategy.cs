// Engine stand-in: the contract generator's pricing: rewards are left at zero, which the callers raise to the type's minimum; a haul's duration comes from its type and distance.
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
        /// <summary>The type's base time and its time per meter, or per started jump (2,000 km) plus one at a jump's distance and beyond, times its multiplier.</summary>
        public static MyTimeSpan GetDuration(MyContractTypeGridHaulingDefinition definition, double distance)
        {
            int jumps = (int)(distance / 2000000.0);
            double perDistance = jumps > 0 ? definition.Duration_TimePerJumpDist * (jumps + 1) : definition.Duration_TimePerMeter * distance;
            return MyTimeSpan.FromSeconds(definition.DurationMultiplier * (definition.Duration_BaseTime + (long)perDistance));
        }
    }

    public partial class MyMinimalPriceCalculator
    {
    }
}
