/*
 * Holds the settings from the definition object builder for MyResourceStorageComponent: capacity,
 * the stored resource, the sink and source group names, the leak per 100-frame update and the fill
 * limits. Init copies them from the builder, limits Capacity to a fixed range and uses oxygen when
 * no resource is given.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Game.ObjectBuilders.Definitions;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_ResourceStorageComponentDefinition))]
    public class MyResourceStorageComponentDefinition : MyComponentDefinitionBase
    {
        public float Capacity { get; private set; }
        public MyDefinitionId StoredResourceId { get; private set; }
        public MyStringHash ResourceSourceGroup { get; private set; }
        public MyStringHash ResourceSinkGroup { get; private set; }
        public float LeakPercent { get; private set; }
        public float UpperLimitRatio { get; private set; }
        public float LowerLimitRatio { get; private set; }

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            var derivedBuilder = (MyObjectBuilder_ResourceStorageComponentDefinition)builder;

            // Clamped to 1..1000000, so a value of 0 or less from the builder becomes 1 and the
            // component never divides by zero.
            Capacity = MathHelper.Clamp(derivedBuilder.Capacity, 1f, 1000000f);
            // A builder with no resource id stores the Oxygen gas definition.
            StoredResourceId = derivedBuilder.StoredResourceId.IsNull() ? new MyDefinitionId(typeof(MyObjectBuilder_GasProperties), "Oxygen") : (MyDefinitionId)derivedBuilder.StoredResourceId;
            ResourceSourceGroup = MyStringHash.GetOrCompute(derivedBuilder.ResourceSourceGroup);
            ResourceSinkGroup = MyStringHash.GetOrCompute(derivedBuilder.ResourceSinkGroup);
            // The leak amount and both limits are copied without range checks; the component
            // compares them directly with the 0..1 fill ratio.
            LeakPercent = derivedBuilder.LeakPercent;
            UpperLimitRatio = derivedBuilder.UpperLimitRatio;
            LowerLimitRatio = derivedBuilder.LowerLimitRatio;
        }
    }
}
