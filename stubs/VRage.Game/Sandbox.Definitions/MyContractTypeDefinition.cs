// Engine stand-in: the definitions of contract types: reward, duration and risk.
using Sandbox.Game.Contracts;
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_ContractTypeDefinition))]
    public partial class MyContractTypeDefinition : MyDefinitionBase
    {
        public long MinimumMoney;
        public int MinimumReputation;
        public double DurationMultiplier = 1;
        public long Duration_BaseTime;
        public double Duration_TimePerJumpDist;
        public double Duration_TimePerMeter;
        public MyContractRiskSettings RiskSettings = new MyContractRiskSettings();

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectBuilder_ContractTypeDefinition)builder;
            MinimumMoney = ob.MinimumMoney;
            MinimumReputation = ob.MinimumReputation;
            DurationMultiplier = ob.DurationMultiplier;
            Duration_BaseTime = ob.Duration_BaseTime;
            Duration_TimePerJumpDist = ob.Duration_TimePerJumpDist;
            Duration_TimePerMeter = ob.Duration_TimePerMeter;
        }
    }

    [MyDefinitionType(typeof(MyObjectBuilder_ContractTypeGridHaulingDefinition))]
    public partial class MyContractTypeGridHaulingDefinition : MyContractTypeDefinition
    {
        public bool UseExternalGrid;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            UseExternalGrid = ((MyObjectBuilder_ContractTypeGridHaulingDefinition)builder).UseExternalGrid;
        }
    }

    [MyDefinitionType(typeof(MyObjectBuilder_ContractTypeDeliverDefinition))]
    public partial class MyContractTypeDeliverDefinition : MyContractTypeDefinition
    {
    }
}
