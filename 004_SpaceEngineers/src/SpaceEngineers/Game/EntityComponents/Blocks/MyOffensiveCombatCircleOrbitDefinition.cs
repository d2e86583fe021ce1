/*
 * Holds settings for an offensive circle-orbit combat component, filled once from its object
 * builder. Init runs the base initialisation, casts the builder to the matching type, then copies
 * its values into public fields that callers read afterwards.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>
    /// Links this class to its object builder type, so builders of that type are loaded into this
    /// definition.
    /// </summary>
    [MyDefinitionType(typeof(MyObjectBuilder_OffensiveCombatCircleOrbitDefinition))]
    public class MyOffensiveCombatCircleOrbitDefinition : MyComponentDefinitionBase
    {
        public float MinimalCircleOrbitDistance;
        public float MaximalCircleOrbitDistance;
        public float DefaultCircleOrbitDistance;
        public Base6Directions.DirectionFlags DefaultFacing;
        public long UniqueSelectionId;
        public float AngleAllowedToShoot;
        public int UpdateInterval;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            // A direct cast, so a builder of another type throws InvalidCastException rather than
            // leaving fields unset.
            var builderOffensiveCombatCircleOrbitDefinition =
                (MyObjectBuilder_OffensiveCombatCircleOrbitDefinition) builder;
            // Values are copied as given: nothing here checks that the default distance lies
            // between the minimum and maximum.
            MinimalCircleOrbitDistance = builderOffensiveCombatCircleOrbitDefinition.MinimalCircleOrbitDistance;
            MaximalCircleOrbitDistance = builderOffensiveCombatCircleOrbitDefinition.MaximalCircleOrbitDistance;
            DefaultCircleOrbitDistance = builderOffensiveCombatCircleOrbitDefinition.DefaultCircleOrbitDistance;
            DefaultFacing = builderOffensiveCombatCircleOrbitDefinition.DefaultFacing;
            UniqueSelectionId = builderOffensiveCombatCircleOrbitDefinition.UniqueSelectionId;
            AngleAllowedToShoot = builderOffensiveCombatCircleOrbitDefinition.AngleAllowedToShoot;
            UpdateInterval = builderOffensiveCombatCircleOrbitDefinition.UpdateInterval;
        }
    }
}
