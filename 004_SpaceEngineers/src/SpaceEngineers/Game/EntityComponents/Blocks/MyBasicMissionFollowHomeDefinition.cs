/*
 * Holds the settings for a follow-home mission component, copied field by field from its object
 * builder when the definition is loaded.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>
    /// The attribute pairs this definition with its object builder type.
    /// </summary>
    [MyDefinitionType(typeof (MyObjectBuilder_BasicMissionFollowHomeDefinition))]
    public class MyBasicMissionFollowHomeDefinition : MyComponentDefinitionBase
    {
        public long UniqueSelectionId;
        /// <summary>
        /// Each range has a lowest, highest and default value; Init copies them as given, without
        /// clamping the defaults into their bounds.
        /// </summary>
        public float MinimalMinRange;
        public float MaximalMinRange;
        public float DefaultMinRange;
        public float MinimalMaxRange;
        public float MaximalMaxRange;
        public float DefaultMaxRange;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            // The cast throws InvalidCastException if a builder of any other type is passed;
            // base.Init has already filled the shared definition fields.
            MyObjectBuilder_BasicMissionFollowHomeDefinition followHomeDefinition = (MyObjectBuilder_BasicMissionFollowHomeDefinition) builder;
            this.UniqueSelectionId = followHomeDefinition.UniqueSelectionId;
            this.MinimalMinRange = followHomeDefinition.MinimalMinRange;
            this.MaximalMinRange = followHomeDefinition.MaximalMinRange;
            this.DefaultMinRange = followHomeDefinition.DefaultMinRange;
            this.MinimalMaxRange = followHomeDefinition.MinimalMaxRange;
            this.MaximalMaxRange = followHomeDefinition.MaximalMaxRange;
            this.DefaultMaxRange = followHomeDefinition.DefaultMaxRange;
        }
    }
}
