// Engine stand-in: what a block takes from its grid (power, water, gas); offline there is no power grid, and each sink is given the power it requires while its grid has power.
using System;
using System.Collections.Generic;
using System.Linq;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Utils;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyResourceSinkComponent : MyEntityComponentBase
    {
        private readonly List<MyResourceSinkInfo> m_sinks = new List<MyResourceSinkInfo>();

        public MyStringHash Group { get; private set; }

        public List<MyDefinitionId> AcceptedResources => m_sinks.Select(sink => sink.ResourceTypeId).ToList();

        public event Action IsPoweredChanged;

        internal void OnIsPoweredChanged() => IsPoweredChanged?.Invoke();

        /// <summary>The entity the sink takes power for: its container's, else the one it was made for.</summary>
        private MyEntity m_entity;

        private MyEntity Owner => Entity ?? m_entity;

        public void Init(MyStringHash group, MyResourceSinkInfo sinkData, MyEntity entity = null)
        {
            Group = group;
            m_entity = entity;
            m_sinks.Clear();
            m_sinks.Add(sinkData);
        }

        public void Init(MyStringHash group, float maxRequiredInput, Func<float> requiredInputFunc, MyEntity entity = null) =>
            Init(group, new MyResourceSinkInfo { ResourceTypeId = MyResourceDistributorComponent.ElectricityId, MaxRequiredInput = maxRequiredInput, RequiredInputFunc = requiredInputFunc }, entity);

        public void AddType(ref MyResourceSinkInfo sinkData) => m_sinks.Add(sinkData);

        public void Update() => UpdateInputs();

        /// <summary>A sink is powered by the types it takes while its grid has power (which a world or a test sets).</summary>
        public bool IsPoweredByType(MyDefinitionId resourceTypeId) => m_sinks.Any(sink => sink.ResourceTypeId == resourceTypeId)
            && (Owner as Sandbox.Game.Entities.MyCubeBlock)?.CubeGrid?.GridSystems.ResourceDistributor.ResourceState != MyResourceStateEnum.NoPower;

        public float MaxRequiredInputByType(MyDefinitionId resourceTypeId) => m_sinks.FirstOrDefault(sink => sink.ResourceTypeId == resourceTypeId).MaxRequiredInput;

        // The electricity a sink requires now.
        public float RequiredInput => m_sinks.Where(sink => sink.ResourceTypeId == MyResourceDistributorComponent.ElectricityId).Sum(sink => sink.RequiredInputFunc?.Invoke() ?? 0f);

        // The input a sink gets (offline: the power it requires while powered; no other resource reaches it), and the event raised when Update finds it changed.
        private readonly Dictionary<MyDefinitionId, float> m_currentInputs = new Dictionary<MyDefinitionId, float>();

        public event Action<MyDefinitionId, float, MyResourceSinkComponent> CurrentInputChanged;

        public float CurrentInputByType(MyDefinitionId resourceTypeId) => m_currentInputs.TryGetValue(resourceTypeId, out float input) ? input : 0f;

        private void UpdateInputs()
        {
            foreach (MyResourceSinkInfo sink in m_sinks)
            {
                float old = CurrentInputByType(sink.ResourceTypeId);
                float input = sink.ResourceTypeId == MyResourceDistributorComponent.ElectricityId && IsPoweredByType(sink.ResourceTypeId) ? sink.RequiredInputFunc?.Invoke() ?? 0f : 0f;
                m_currentInputs[sink.ResourceTypeId] = input;
                if (input != old)
                    CurrentInputChanged?.Invoke(sink.ResourceTypeId, old, this);
            }
        }
    }

    public partial struct MyResourceSinkInfo
    {
        public MyDefinitionId ResourceTypeId;

        public float MaxRequiredInput;

        public Func<float> RequiredInputFunc;
    }
}
