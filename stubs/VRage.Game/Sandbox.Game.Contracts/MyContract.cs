// Engine stand-in: a contract (made from its builder): its id, state, owners and time left; hauling and delivery contracts carry risk.
using System.Collections.Generic;
using VRage.Game.ObjectBuilders.Components.Contracts;
using VRageMath;

namespace Sandbox.Game.Contracts
{
    public partial interface IMyContract
    {
    }

    public partial interface IMyContractWithRisk
    {
        MyContractRiskSettings RiskSettings { get; }

        int SpawnEventsRemaining { get; set; }

        Vector3D StartStationPosition { get; }

        Vector3D EndStationPosition { get; }
    }

    public partial interface IMyContractGridHauling
    {
        long TargetGridId { get; }
    }

    public partial class MyContract : IMyContract
    {
        public long Id { get; set; }

        public MyContractStateEnum State { get; set; }

        public List<long> Owners { get; } = new List<long>();

        public double RemainingTimeInS { get; set; }

        public virtual void Init(MyObjectBuilder_Contract builder)
        {
            Id = builder.Id;
            State = builder.State;
            RemainingTimeInS = builder.RemainingTimeInS;
            Owners.Clear();
            if (builder.Owners != null)
                Owners.AddRange(builder.Owners);
        }
    }

    public partial class MyContractWithRisk : MyContract, IMyContractWithRisk
    {
        public MyContractRiskSettings RiskSettings { get; set; } = new MyContractRiskSettings();

        public int SpawnEventsRemaining { get; set; }

        public Vector3D StartStationPosition { get; set; }

        public Vector3D EndStationPosition { get; set; }
    }

    public partial class MyContractGridHauling : MyContractWithRisk, IMyContractGridHauling
    {
        public long TargetGridId { get; private set; }

        public void SetExternalGrid(long gridId) => TargetGridId = gridId;
    }

    public partial class MyContractDeliver : MyContractWithRisk
    {
    }

    /// <summary>The risk a contract carries: hostile spawns on the way between its stations.</summary>
    public partial class MyContractRiskSettings
    {
        public bool HasRisk;
        public float MinDistanceFromStation;
        public float MinSecondsBetweenSpawns;
        public float HostileSpawnChance;
        public float MinSpawnDelaySeconds;
        public float MaxSpawnDelaySeconds;
        public List<string> SpawnGroups = new List<string>();
        public float RewardMultiplier = 1f;
    }
}
