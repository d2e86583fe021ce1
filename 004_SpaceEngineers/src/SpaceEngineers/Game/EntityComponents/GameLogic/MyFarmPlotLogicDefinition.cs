/*
 * Reads a farm plot's tuning values from its object builder into read-only properties. Some values
 * are clamped to lower bounds, and string names become hashed ids or a sound pair. Init fills
 * every property once, and other code only reads them afterwards.
 */
using System;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;
using VRage.Utils;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game.Components;
using Sandbox.Game.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Weapons;
using VRage.Game.Components;

namespace SpaceEngineers.Game.EntityComponents.GameLogic
{
    [MyDefinitionType(typeof(MyObjectBuilder_FarmPlotLogicDefinition))]
    public class MyFarmPlotLogicDefinition : MyComponentDefinitionBase
    {
        public float PowerConsumption { get; private set; }

        public int SeedsRequired { get; private set; }
        public SerializableDefinitionId[] WhitelistedSeeds { get; private set; }
        public float PlantGrowthMinutes { get; private set; }
        public float PlantWaterConsumptionPerMinute { get; private set; }

        public MySoundPair ItemGatherSound { get; private set; }
        public MyMovementAnimationMapping ItemGatherCharacterAnimation { get; private set; }
        public MyStringHash ItemGatherParticleEffect { get; private set; }

        public MyStringHash ResourceSinkGroup { get; private set; }

        public SerializableDefinitionId ConsumedResourceId { get; private set; }

        public float DamagePerMinuteWithoutWater { get; private set; }
        public float HealthLossPerThreeSecondsInExtremeTemp { get; private set; }

        public float ParticleEffectScaling { get; private set; }
		public float ParticleEffectUpPositionShift { get; private set; }
        public bool ScaleParticleEffectByModelSize { get; private set; }

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            // A direct cast, so a builder of any other type throws InvalidCastException rather
            // than producing null.
            var reactorBuilder = (MyObjectBuilder_FarmPlotLogicDefinition)builder;

            // Negative power values become zero; for example, -5 gives 0.
            PowerConsumption = Math.Max(reactorBuilder.PowerConsumption, 0f);

            // At least one seed is always required, so 0 or -3 becomes 1.
            SeedsRequired = Math.Max(1, reactorBuilder.SeedsRequired);
            WhitelistedSeeds = reactorBuilder.WhitelistedSeeds;
            // Growth time has a floor of 0.1 minutes, so a configured 0 still gives a positive
            // duration.
            PlantGrowthMinutes = Math.Max(reactorBuilder.PlantGrowthMinutes, 0.1f);
            // Negative water use is clamped to zero, the same way as power.
            PlantWaterConsumptionPerMinute = Math.Max(reactorBuilder.PlantWaterConsumptionPerMinute, 0f);

            ItemGatherSound = new MySoundPair(reactorBuilder.ItemGatherSound, true);
            ItemGatherCharacterAnimation = reactorBuilder.ItemGatherCharacterAnimation;
            ItemGatherParticleEffect = MyStringHash.GetOrCompute(reactorBuilder.ItemGatherParticleEffect);

            ResourceSinkGroup = MyStringHash.GetOrCompute(reactorBuilder.ResourceSinkGroup);

            ConsumedResourceId = reactorBuilder.ConsumedResourceId;

            // These two damage values are copied as given, with no clamping, unlike the growth and
            // consumption values above.
            DamagePerMinuteWithoutWater = reactorBuilder.DamagePerMinuteWithoutWater;
            HealthLossPerThreeSecondsInExtremeTemp = reactorBuilder.HealthLossPerThreeSecondsInExtremeTemp;

            // The particle settings are also copied unchanged from the builder.
            ParticleEffectScaling = reactorBuilder.ParticleEffectScaling;
            ParticleEffectUpPositionShift = reactorBuilder.ParticleEffectUpPositionShift;
            ScaleParticleEffectByModelSize = reactorBuilder.ScaleParticleEffectByModelSize;
        }
    }
}
