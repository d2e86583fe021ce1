/*
 * Exposes through the mod API interfaces whether the owning cube block's grid is solar-occluded,
 * along with the owning entity's ID; none of this is saved.
 */
using VRage.Game.Components;
using VRage.Game.ModAPI;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Entities;
using Sandbox.ModAPI;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MySolarOccludableComponent), typeof(IMySolarOccludable), typeof(Sandbox.ModAPI.Ingame.IMySolarOccludable))]
    [MyComponentBuilder(typeof(MyObjectBuilder_SolarOccludableComponent))]
    [MyEntityDependencyType(typeof(IMyCubeBlock))]
    public class MySolarOccludableComponent: MyEntityComponentBase, IMySolarOccludable, Sandbox.ModAPI.Ingame.IMySolarOccludable
    {
        private MyCubeBlock CubeBlock => Entity as MyCubeBlock;

        public override string ComponentTypeDebugString => "MySolarOccludableComponent";
        /// <summary>
        /// Reports not occluded when the component is not attached to a cube block.
        /// </summary>
        public bool IsSolarOccluded => CubeBlock?.CubeGrid.IsSolarOccluded ?? false;
        
        public override bool IsSerialized() => false;
        /// <summary>
        /// Returns 0 when the component has no entity.
        /// </summary>
        public long GetEntityId() => Entity?.EntityId ?? 0;
    }
}
