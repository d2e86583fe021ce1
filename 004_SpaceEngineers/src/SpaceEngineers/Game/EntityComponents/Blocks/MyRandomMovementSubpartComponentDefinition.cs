/*
 * Stores the tuning values for a random-movement subpart component and converts them to and from
 * their object builder. Init copies every builder field over the defaults declared below, and
 * GetObjectBuilder writes the same fields back, mapping Min and Max to BBMin and BBMax. This
 * symmetry means a definition that is saved and reloaded keeps its values.
 */
using VRage.Game.Definitions;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(Sandbox.Common.ObjectBuilders.Definitions.MyObjectBuilder_RandomMovementSubpartComponentDefinition), null)]
    public class MyRandomMovementSubpartComponentDefinition : VRage.Game.MyComponentDefinitionBase
    {
        /// <summary>
        /// Stays empty unless a builder of the matching type supplies a name.
        /// </summary>
        public string SubpartName = string.Empty;
        public float Speed = 1.0f;
        public float TurningSpeed = 0.03f;
        public float SlowdownFactor = 0.98f;
        public float SlowdownAmount = 0.4f;
        public bool RemoveExistingComponentOnNewInsert = false;

        public float MaxTimeOnOneVector = 3.0f;

        public float MinDistanceToNewPointAsMaxDistanceMultiplier = 0.45f;

        /// <summary>
        /// The default is 0.785398 radians, which is about 45 degrees.
        /// </summary>
        public float MaxElevationRad = 0.785398f;

        /// <summary>
        /// Min and Max are stored as BBMin and BBMax in the builder. They remain zero vectors when
        /// no builder of the matching type is given.
        /// </summary>
        public Vector3 Min;
        public Vector3 Max;

        protected override void Init(VRage.Game.MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            // The as-cast yields null for a builder of another type, and then every field keeps
            // the default declared above.
            var objectBuilder = builder as Sandbox.Common.ObjectBuilders.Definitions.MyObjectBuilder_RandomMovementSubpartComponentDefinition;

            if (objectBuilder != null)
            {
                this.SubpartName = objectBuilder.SubpartName;

                this.TurningSpeed = objectBuilder.TurningSpeed;

                this.Speed = objectBuilder.Speed; ;

                this.Min = objectBuilder.BBMin; ;
                this.Max = objectBuilder.BBMax;

                this.SlowdownAmount = objectBuilder.SlowdownAmount;
                this.SlowdownFactor = objectBuilder.SlowdownFactor;

                this.MinDistanceToNewPointAsMaxDistanceMultiplier = objectBuilder.MinDistanceToNewPointAsMaxDistanceMultiplier;

                this.MaxElevationRad = objectBuilder.MaxElevationRad;
                this.MaxTimeOnOneVector = objectBuilder.MaxTimeOnOneVector;
                this.RemoveExistingComponentOnNewInsert = objectBuilder.RemoveExistingComponentOnNewInsert;

            }
        }

        public override VRage.Game.MyObjectBuilder_DefinitionBase GetObjectBuilder()
        {
            // The as-cast result is used below without a null check, so the base must return the
            // matching builder type.
            var builder = base.GetObjectBuilder() as Sandbox.Common.ObjectBuilders.Definitions.MyObjectBuilder_RandomMovementSubpartComponentDefinition;

            builder.SubpartName = this.SubpartName;

            builder.Speed = this.Speed;

            builder.TurningSpeed = this.TurningSpeed;

            builder.MaxElevationRad = this.MaxElevationRad;

            builder.MinDistanceToNewPointAsMaxDistanceMultiplier = this.MinDistanceToNewPointAsMaxDistanceMultiplier;

            builder.BBMin = this.Min;
            builder.BBMax = this.Max;

            builder.MaxTimeOnOneVector = this.MaxTimeOnOneVector;

            builder.SlowdownAmount = this.SlowdownAmount;
            builder.SlowdownFactor = this.SlowdownFactor;

            builder.RemoveExistingComponentOnNewInsert = this.RemoveExistingComponentOnNewInsert;


            return builder;
        }
    }
}
