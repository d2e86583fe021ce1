// Engine stand-in: the builders of contracts and their conditions.
using VRage.ObjectBuilder;
using VRage.ObjectBuilders;
using VRageMath;

namespace VRage.Game.ObjectBuilders.Components.Contracts
{
    public enum MyContractStateEnum
    {
        Inactive,
        Active,
        Finished,
        Failed
    }

    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_Contract : MyObjectBuilder_Base
    {
        public long Id;
        public bool IsPlayerMade;
        public MyContractStateEnum State;
        public MySerializableList<long> Owners;
        public long RewardMoney;
        public int RewardReputation;
        public long StartingDeposit;
        public int FailReputationPrice;
        public long StartFaction;
        public long StartStation;
        public long StartBlock;
        public long Creation;
        public int TicksToDiscard;
        public double RemainingTimeInS;
        public MyObjectBuilder_ContractCondition ContractCondition;
        public SerializableDefinitionId? ContractTypeDefinitionId;
    }

    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_ContractGridHauling : MyObjectBuilder_Contract
    {
        public double DeliverDistance;
        public Vector3D GridPosition;
        public long GridId;
        public bool Spawned;
        public bool IsTriggeredContract;
        public float OriginalGridIntegrity;
    }

    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_ContractDeliver : MyObjectBuilder_Contract
    {
        public double DeliverDistance;
        public bool UseExternalItem;
        public string ExternalItemSubtypeId;
    }

    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_ContractCondition : MyObjectBuilder_Base
    {
        public long Id;
        public long ContractId;
        public long FactionEndId;
        public long StationEndId;
        public long BlockEndId;
        public int SubId;
        public bool IsFinished;
    }

    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_ContractConditionDeliverGrid : MyObjectBuilder_ContractCondition
    {
    }

    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_ContractConditionDeliverPackage : MyObjectBuilder_ContractCondition
    {
    }
}
