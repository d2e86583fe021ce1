// Engine stand-in: the ids of the contract texts (their localized strings are not part of the source).
using VRage.Utils;

namespace Sandbox.Game.Contracts
{
    public static partial class MyCommonTexts
    {
        public static readonly MyStringId Contract_Triggered_Accepted = MyStringId.GetOrCompute("Contract_Triggered_Accepted");
        public static readonly MyStringId Contract_Triggered_MaxContractsReached = MyStringId.GetOrCompute("Contract_Triggered_MaxContractsReached");
    }
}
