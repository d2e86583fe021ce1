// Engine stand-in: the builders of contract type definitions: reward, duration and, for hauling, whether the grid is given from outside.
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_ContractTypeDefinition : MyObjectBuilder_DefinitionBase
    {
        public long MinimumMoney;
        public int MinimumReputation;
        public double DurationMultiplier = 1;
        public long Duration_BaseTime;
        public double Duration_TimePerJumpDist;
        public double Duration_TimePerMeter;
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_ContractTypeDeliverDefinition : MyObjectBuilder_ContractTypeDefinition
    {
    }

    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_ContractTypeGridHaulingDefinition : MyObjectBuilder_ContractTypeDefinition
    {
        public bool UseExternalGrid;
    }
}
