// Engine stand-in: the definitions of contract types: reward, duration and risk.
using Sandbox.Game.Contracts;
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyContractTypeDefinition : MyDefinitionBase
    {
        public long MinimumMoney;
        public int MinimumReputation;
        public double DurationMultiplier = 1;
        public long Duration_BaseTime;
        public double Duration_TimePerJumpDist;
        public double Duration_TimePerMeter;
        public MyContractRiskSettings RiskSettings = new MyContractRiskSettings();
    }

    public partial class MyContractTypeGridHaulingDefinition : MyContractTypeDefinition
    {
        public bool UseExternalGrid;
    }

    public partial class MyContractTypeDeliverDefinition : MyContractTypeDefinition
    {
    }
}
