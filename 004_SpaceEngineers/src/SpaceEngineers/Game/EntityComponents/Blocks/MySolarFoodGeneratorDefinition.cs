/*
 * Reads a solar food generator definition from its object builder. It clamps Quantity and
 * ProductionTime to at least 0.01 and PowerConsumption to at least 0, and hashes the resource sink
 * group name.
 */
using System;
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_SolarFoodGeneratorDefinition))]
    public class MySolarFoodGeneratorDefinition : MyComponentDefinitionBase
    {
        public VRage.ObjectBuilders.SerializableDefinitionId ItemDefinitionId { get; private set; }

        public float Quantity { get; private set; }

        /// <summary>
        /// Seconds per batch at full solar output; the generator multiplies this by 60 to get
        /// frames.
        /// </summary>
        public float ProductionTime { get; private set; }

        public float PowerConsumption { get; private set; }

        public VRage.Utils.MyStringHash ResourceSinkGroup { get; private set; }

        protected override void Init(VRage.Game.MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            var reproducerBuilder = (MyObjectBuilder_SolarFoodGeneratorDefinition)builder;
            ItemDefinitionId = reproducerBuilder.ItemDefinitionId;
            Quantity = Math.Max(reproducerBuilder.Quantity, 0.01f);
            // The floor keeps the production period positive, so the generator's batch loop always
            // ends; 0.01 s becomes 0.6 frames.
            ProductionTime = Math.Max(reproducerBuilder.ProductionTime, 0.01f);
            PowerConsumption = Math.Max(reproducerBuilder.PowerConsumption, 0);
            ResourceSinkGroup = VRage.Utils.MyStringHash.GetOrCompute(reproducerBuilder.ResourceSinkGroup);
        }
    }
}
