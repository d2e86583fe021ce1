// Engine stand-in: what a block takes from its grid (power, water, gas); offline there is no power grid, and each sink is given the power it requires.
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

        public void Init(MyStringHash group, MyResourceSinkInfo sinkData, MyEntity entity = null)
        {
            Group = group;
            m_sinks.Clear();
            m_sinks.Add(sinkData);
        }

        public void Init(MyStringHash group, float maxRequiredInput, Func<float> requiredInputFunc, MyEntity entity = null) =>
            Init(group, new MyResourceSinkInfo { ResourceTypeId = MyResourceDistributorComponent.ElectricityId, MaxRequiredInput = maxRequiredInput, RequiredInputFunc = requiredInputFunc }, entity);

        public void AddType(ref MyResourceSinkInfo sinkData) => m_sinks.Add(sinkData);

        public void Update() => UpdateInputs();

        /// <summary>A sink is powered by the types it takes while its grid has power (which a world or a test sets).</summary>
        public bool IsPoweredByType(MyDefinitionId resourceTypeId) => m_sinks.Any(sink => sink.ResourceTypeId == resourceTypeId)
            && (Entity as Sandbox.Game.Entities.MyCubeBlock)?.CubeGrid?.GridSystems.ResourceDistributor.ResourceState != MyResourceStateEnum.NoPower;

        public float MaxRequiredInputByType(MyDefinitionId resourceTypeId) => m_sinks.FirstOrDefault(sink => sink.ResourceTypeId == resourceTypeId).MaxRequiredInput;
    }

    public partial struct MyResourceSinkInfo
    {
        public MyDefinitionId ResourceTypeId;

        public float MaxRequiredInput;

        public Func<float> RequiredInputFunc;
    }
}
