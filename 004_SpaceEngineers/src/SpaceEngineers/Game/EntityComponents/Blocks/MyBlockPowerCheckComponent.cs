/*
 * Ties a functional block's working state to whether a configured power resource reaches it. Every
 * 100th frame the component samples the supply and, only when the answer changes, asks the block
 * to recompute whether it is working. While the component is attached, the block's GetIsWorking
 * check reads the cached state, so the block counts as working only if the last sample was Ok. The
 * resource sink is looked up when the component enters the scene. Without a sink, the grid's
 * resource distributor is queried instead.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Components.Interfaces;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;

namespace SpaceEngineers.Game.EntityComponents.Blocks;

[MyComponentType(typeof(MyBlockPowerCheckComponent))]
[MyComponentBuilder(typeof(MyObjectBuilder_BlockPowerCheckComponent), true)]
public class MyBlockPowerCheckComponent : MyUpdatingEntityComponent
{
    /// <summary>
    /// Starts as NoPower, so the block reads as not working until a sample finds power.
    /// </summary>
    private MyResourceStateEnum m_currentState = MyResourceStateEnum.NoPower;

    private MyBlockPowerCheckComponentDefinition m_componentDefinition;

    private MyObjectBuilder_BlockPowerCheckComponent m_deserializeBuilder;

    private MyResourceSinkComponent m_resourceSinkComponent;

    public override string ComponentTypeDebugString => "MyBlockPowerCheckComponent";

    public override void Init(MyComponentDefinitionBase definition)
    {
        base.Init(definition);
        m_componentDefinition = definition as MyBlockPowerCheckComponentDefinition;
        base.NeedsUpdate = MyEntityUpdateEnum.EACH_100TH_FRAME;
    }

    public override void OnAddedToContainer()
    {
        base.OnAddedToContainer();
    }

    public override void OnAddedToScene()
    {
        base.OnAddedToScene();
        if (base.Entity is MyFunctionalBlock myFunctionalBlock)
        {
            // Hooks the block's working check to this component's last sample; the handler is
            // removed again before the component leaves its container.
            myFunctionalBlock.GetIsWorking += OnBlockGetIsWorking;
        }
        ((IMyComponentContainer)base.Container).TryGet<MyResourceSinkComponent>(out m_resourceSinkComponent);
    }

    public override void OnBeforeRemovedFromContainer()
    {
        base.OnBeforeRemovedFromContainer();
        if (base.Entity is MyFunctionalBlock myFunctionalBlock)
        {
            myFunctionalBlock.GetIsWorking -= OnBlockGetIsWorking;
        }
    }

    private bool OnBlockGetIsWorking()
    {
        if (base.Entity is MyFunctionalBlock)
        {
            return m_currentState == MyResourceStateEnum.Ok;
        }
        return false;
    }

    public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
    {
        return base.Serialize(copy) as MyObjectBuilder_BlockPowerCheckComponent;
    }

    public override void Deserialize(MyObjectBuilder_ComponentBase builder)
    {
        base.Deserialize(builder);
        m_deserializeBuilder = builder as MyObjectBuilder_BlockPowerCheckComponent;
    }

    /// <summary>
    /// Reports the component as not serialized, and Deserialize only keeps the builder without
    /// using it.
    /// </summary>
    public override bool IsSerialized()
    {
        return false;
    }

    public override void UpdateAfterSimulation100()
    {
        base.UpdateAfterSimulation100();
        if (!(base.Entity is MyFunctionalBlock myFunctionalBlock))
        {
            return;
        }
        MyResourceStateEnum currentState = m_currentState;
        if (m_resourceSinkComponent != null)
        {
            // A resource sink takes priority: the state is Ok only if the sink is powered by the
            // definition's resource.
            m_currentState = (m_resourceSinkComponent.IsPoweredByType(m_componentDefinition.PowerResourceId) ? MyResourceStateEnum.Ok : MyResourceStateEnum.NoPower);
        }
        else if (myFunctionalBlock.CubeGrid?.GridSystems?.ResourceDistributor != null)
        {
            // Grid-wide state for the same resource; if neither a sink nor a distributor exists,
            // the previous state is kept unchanged.
            m_currentState = myFunctionalBlock.CubeGrid.GridSystems.ResourceDistributor.ResourceStateByType(m_componentDefinition.PowerResourceId, true, null);
        }
        // Comparing against the state saved before sampling means UpdateIsWorking runs only on a
        // transition, such as NoPower to Ok.
        if (currentState != m_currentState)
        {
            myFunctionalBlock.UpdateIsWorking();
        }
    }
}
