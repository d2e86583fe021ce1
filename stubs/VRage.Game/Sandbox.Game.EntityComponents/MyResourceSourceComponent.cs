// Engine stand-in: what a block gives to its grid; offline nothing draws from it, so its output stays as set.
using System;
using System.Collections.Generic;
using VRage.Game;
using VRage.Game.Components;
using VRage.Utils;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyResourceSourceComponent : MyEntityComponentBase
    {
        private readonly Dictionary<MyDefinitionId, float> m_definedOutputs = new Dictionary<MyDefinitionId, float>();
        private readonly Dictionary<MyDefinitionId, float> m_remainingCapacities = new Dictionary<MyDefinitionId, float>();
        private readonly HashSet<MyDefinitionId> m_productionEnabled = new HashSet<MyDefinitionId>();

        public MyStringHash Group { get; private set; }

        public bool Enabled { get; set; } = true;

        public ICollection<MyDefinitionId> ResourceTypes => m_definedOutputs.Keys;

        public event Action<MyDefinitionId, float, MyResourceSourceComponent> OutputChanged;

        public void Init(MyStringHash group, List<MyResourceSourceInfo> sourceInfos)
        {
            Group = group;
            foreach (MyResourceSourceInfo info in sourceInfos)
            {
                m_definedOutputs[info.ResourceTypeId] = info.DefinedOutput;
                m_productionEnabled.Add(info.ResourceTypeId);
            }
        }

        public bool ProductionEnabledByType(MyDefinitionId resourceTypeId) => m_productionEnabled.Contains(resourceTypeId);

        public void SetProductionEnabledByType(MyDefinitionId resourceTypeId, bool enabled)
        {
            if (enabled)
                m_productionEnabled.Add(resourceTypeId);
            else
                m_productionEnabled.Remove(resourceTypeId);
        }

        public float CurrentOutputByType(MyDefinitionId resourceTypeId) => 0f;

        public float ProductionToCapacityMultiplierByType(MyDefinitionId resourceTypeId) => 1f;

        public float RemainingCapacityByType(MyDefinitionId resourceTypeId) => m_remainingCapacities.TryGetValue(resourceTypeId, out float capacity) ? capacity : 0f;

        public void SetRemainingCapacityByType(MyDefinitionId resourceTypeId, float capacity) => m_remainingCapacities[resourceTypeId] = capacity;

        public void OnProductionEnabledChanged(MyDefinitionId? resourceTypeId = null) { }

        // The electricity a source has left.
        public float RemainingCapacity => RemainingCapacityByType(MyResourceDistributorComponent.ElectricityId);
    }

    public partial struct MyResourceSourceInfo
    {
        public MyDefinitionId ResourceTypeId;

        public float DefinedOutput;
    }
}
