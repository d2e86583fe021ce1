using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Definitions;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;
using Sandbox.ObjectBuilders.Definitions;
using Sandbox.ModAPI;
using VRage.ModAPI;
using VRage.Game.Components.Session;
using VRage.Game;
using Sandbox.Common.ObjectBuilders.Definitions;

namespace SpaceEngineers.Game.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_SeedItemDefinition))]
    public class MySeedItemDefinition : MyPhysicalItemDefinition
    {
        private const float MIN_MULTIPLIER = 0.01f;
        private const float MAX_MULTIPLIER = 100;
        private const int MIN_OUTPUT = 1;
        private const int MAX_OUTPUT = 1000;
        private const int MIN_GROWTH_STAGES = 1;
        private const int MAX_GROWTH_STAGES = 10;
        private const float MIN_HEALTH_RECOVERY = 1;
        private const float MAX_HEALTH_RECOVERY = 100;



        public float GrowthTimeMultiplier { get; private set; }
        public float WaterConsumptionMultiplier { get; private set; }
        public float FullyGrownWaterConsumptionMultiplier { get; private set; }
        public SerializableDefinitionId OutputItemDefinitionId { get; private set; }
        public int MinimumOutput { get; private set; }
        public int MaximumOutput { get; private set; }
        public List<GrowthStage> GrowthStages { get; } = new List<GrowthStage>();
        public VRage.Utils.MyStringHash DeadPlantModelPath { get; private set; }
        public float HealthRecoveryRate { get; private set; }

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            
            var seedBuilder = (MyObjectBuilder_SeedItemDefinition)builder;

            // Every rate is clamped to 0.01..100, so 0 or a negative value becomes 0.01 and 500
            // becomes 100; a rate can never reach zero.
            GrowthTimeMultiplier = Math.Max(MIN_MULTIPLIER, Math.Min(MAX_MULTIPLIER, seedBuilder.GrowthTimeMultiplier));
            WaterConsumptionMultiplier = Math.Max(MIN_MULTIPLIER, Math.Min(MAX_MULTIPLIER, seedBuilder.WaterConsumptionMultiplier));
            FullyGrownWaterConsumptionMultiplier = Math.Max(MIN_MULTIPLIER, Math.Min(MAX_MULTIPLIER, seedBuilder.FullyGrownWaterConsumptionMultiplier));
            OutputItemDefinitionId = seedBuilder.OutputItemDefinitionId;
            // Each count is clamped to 1..1000 on its own, so a minimum of 50 with a maximum of 20
            // survives this step and is settled below, ending as 20 and 20.
            MinimumOutput = Math.Max(MIN_OUTPUT, Math.Min(MAX_OUTPUT, seedBuilder.MinimumOutput));
            MaximumOutput = Math.Max(MIN_OUTPUT, Math.Min(MAX_OUTPUT, seedBuilder.MaximumOutput));
            //  Keep the minimum from exceeding the maximum
            MinimumOutput = Math.Min(MinimumOutput, MaximumOutput);
            MaximumOutput = Math.Max(MinimumOutput, MaximumOutput);


            // Precondition: the builder's GrowthStages must not be null, or foreach throws
            // NullReferenceException.
            foreach (var stageBuilder in seedBuilder.GrowthStages)
            {
                var stage = new GrowthStage(stageBuilder.MinCompletionPercentage, stageBuilder.MaxCompletionPercentage, stageBuilder.ModelPath);
                GrowthStages.Add(stage);
            }

            // Stages are ordered by their minimum percentage whatever their order in the file.
            // List.Sort is not stable, so stages with equal minimums may end in any order. Maximum
            // percentages are not checked against each other or against the minimum.
            GrowthStages.Sort((GrowthStage x, GrowthStage y) => { return x.MinCompletionPercentage.CompareTo(y.MinCompletionPercentage); });

            // Only the hash of the dead-plant model path is kept, while each stage keeps its path
            // as a plain string.
            DeadPlantModelPath = VRage.Utils.MyStringHash.GetOrCompute(seedBuilder.DeadPlantModelPath);
            // Health recovery is clamped to 1..100, so 0 becomes 1.
            HealthRecoveryRate = Math.Max(MIN_HEALTH_RECOVERY, Math.Min(MAX_HEALTH_RECOVERY, seedBuilder.HealthRecoveryRate));
        }
    }

    /// <summary>
    /// Maintains the data for handling the individual growth stages of a plant.
    /// </summary>
    public class GrowthStage
    {
        /// <summary>
        /// The minimum growth threshold where this stage is presented.
        /// </summary>
        public float MinCompletionPercentage { get; private set; }

        /// <summary>
        /// The max growth threshold for when this stage is presented.
        /// </summary>
        public float MaxCompletionPercentage { get; private set; }

        /// <summary>
        /// The model to display for this stage, if any.
        /// </summary>
        public string ModelPath { get; private set; }

        /// <summary>
        /// Creates a new growth stage with the provided thresholds.
        /// </summary>
        /// <param name="minCompletionPercentage">The minimum growth threshold where this stage is presented.</param>
        /// <param name="maxCompletionPercentage">The max growth threshold for when this stage is presented.</param>
        /// <param name="modelPath">The model to display for this stage, if any.</param>
        public GrowthStage(float minCompletionPercentage, float maxCompletionPercentage, string modelPath)
        {
            // Percentages are stored as given; nothing enforces that the minimum is below the
            // maximum.
            MinCompletionPercentage = minCompletionPercentage;
            MaxCompletionPercentage = maxCompletionPercentage;
            ModelPath = modelPath;
        }
    }
}
