/*
 * Holds the tuning values for a hit-and-run offensive combat behaviour, read from the matching
 * object builder. Init copies each builder value into the public field of the same name with no
 * clamping or checks, so keeping each Min, Default and Max in order depends on the data supplied.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>
    /// The attribute pairs this definition class with the object builder type it is read from.
    /// </summary>
    [MyDefinitionType(typeof(MyObjectBuilder_OffensiveCombatHitAndRunDefinition))]
    public class MyOffensiveCombatHitAndRunDefinition : MyComponentDefinitionBase
    {
        public float MinBreakOffDistance;
        public float MaxBreakOffDistance;
        public float DefaultBreakOffDistance;
        public float MinRetreatDistance;
        public float MaxRetreatDistance;
        public float RetreatDistanceToBreakOffDistanceDifference;
        public float DefaultRetreatDistance;
        public float MinRetreatTimeout;
        public float MaxRetreatTimeout;
        public float DefaultRetreatTimeout;
        public float MinRetreatAngle;
        public float MaxRetreatAngle;
        public float DefaultRetreatAngle;
        public float AngleAllowedToShoot;

        public long UniqueSelectionId;
        public int UpdateInterval;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            // The base definition data is initialized before the type-specific fields are read.
            base.Init(builder);

            // A direct cast throws InvalidCastException if a builder of any other type is passed,
            // so callers must supply this exact builder type.
            var definition = (MyObjectBuilder_OffensiveCombatHitAndRunDefinition)builder;

            MinBreakOffDistance = definition.MinBreakOffDistance;
            MaxBreakOffDistance = definition.MaxBreakOffDistance;
            DefaultBreakOffDistance = definition.DefaultBreakOffDistance;
            MinRetreatDistance = definition.MinRetreatDistance;
            MaxRetreatDistance = definition.MaxRetreatDistance;
            DefaultRetreatDistance = definition.DefaultRetreatDistance;
            MinRetreatTimeout = definition.MinRetreatTimeout;
            MaxRetreatTimeout = definition.MaxRetreatTimeout;
            DefaultRetreatTimeout = definition.DefaultRetreatTimeout;
            MinRetreatAngle = definition.MinRetreatAngle;
            MaxRetreatAngle = definition.MaxRetreatAngle;
            DefaultRetreatAngle = definition.DefaultRetreatAngle;

            UniqueSelectionId = definition.UniqueSelectionId;

            AngleAllowedToShoot = definition.AngleAllowedToShoot;
            UpdateInterval = definition.UpdateInterval;


            // This value is copied as given; nothing here computes or enforces its relation to the
            // break-off or retreat distances.
            RetreatDistanceToBreakOffDistanceDifference = definition.RetreatDistanceToBreakOffDistanceDifference;



        }
    }
}
