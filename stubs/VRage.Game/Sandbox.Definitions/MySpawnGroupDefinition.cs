// Engine stand-in: a spawn group: its prefabs and the contract its encounter may offer; OnSpawnGroupGridsCreated is raised when its grids are spawned.
using System;
using System.Collections.Generic;
using Sandbox.Game.Entities;
using VRage.Game;
using VRageMath;

namespace Sandbox.Definitions
{
    public partial class MySpawnGroupDefinition : MyDefinitionBase
    {
        public static Action<List<MyCubeGrid>, MySpawnGroupDefinition, long> OnSpawnGroupGridsCreated;

        public partial class SpawnGroupPrefab
        {
            public string SubtypeId;
            public Vector3 Position;
            public float Speed;
        }

        public partial class ContractTriggerData
        {
            public float SpawnWeight;
            public string ContractSubtypeId;
            public float TriggerRadius;
        }

        public List<SpawnGroupPrefab> Prefabs = new List<SpawnGroupPrefab>();
        public bool RandomizedPaint;
        public bool ReactorsOn;
        public ContractTriggerData ContractTriggerSettings;

        public bool HasContractTrigger => ContractTriggerSettings != null;
    }
}
