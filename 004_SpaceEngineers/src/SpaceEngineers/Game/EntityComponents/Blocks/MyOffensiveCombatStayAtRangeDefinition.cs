/*
 * Loads a combat component definition by copying ten numeric settings from its matching object
 * builder into public fields, after the base definition has read its own data; the
 * MyDefinitionType attribute pairs this class with that builder type.
 */
using VRage.Game;
using VRage.Game.Definitions;
using Sandbox.Common.ObjectBuilders.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_OffensiveCombatStayAtRangeDefinition))]
    public class MyOffensiveCombatStayAtRangeDefinition : MyComponentDefinitionBase
    {
        public float MinMinimalDistance;
        public float MaxMinimalDistance;
        public float DefaultMinimalDistance;
        public float MinMaximalDistance;
        public float MaxMaximalDistance;
        public float DefaultMaximalDistance;
        public long UniqueSelectionId;
		public int UpdateIntervalInFrames;
        public float EvasiveManeuverDistance;
        public float AngleAllowedToShoot;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            // The direct cast throws InvalidCastException if a builder of any other type is passed
            // in.
            var myBuilder = (MyObjectBuilder_OffensiveCombatStayAtRangeDefinition)builder;

            // Values are copied as they are, with no clamping or ordering check, so a default
            // outside its min and max, or a min above its max, is kept unchanged.
            MinMinimalDistance = myBuilder.MinMinimalDistance;
            MaxMinimalDistance = myBuilder.MaxMinimalDistance;
            DefaultMinimalDistance = myBuilder.DefaultMinimalDistance;
            MinMaximalDistance = myBuilder.MinMaximalDistance;
            MaxMaximalDistance = myBuilder.MaxMaximalDistance;
            DefaultMaximalDistance = myBuilder.DefaultMaximalDistance;
            UniqueSelectionId = myBuilder.UniqueSelectionId;
			UpdateIntervalInFrames = myBuilder.UpdateIntervalInFrames;
            EvasiveManeuverDistance = myBuilder.EvasiveManeuverDistance;
            AngleAllowedToShoot = myBuilder.AngleAllowedToShoot;
        }
    }
}
