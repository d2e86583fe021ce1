/*
 * Loads the definition for the integrity event component and copies UniqueSelectionId from its
 * object builder, where MyEventBlockIntegrity.Init reads it.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>Block integrity event block component definition.</summary>
    [MyDefinitionType(typeof(MyObjectBuilder_EventBlockIntegrityDefinition))]
    public class MyEventBlockIntegrityDefinition : MyComponentDefinitionBase
    {
        public long UniqueSelectionId;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            // A hard cast, so a builder of any other type throws InvalidCastException instead of
            // leaving the id at 0.
            MyObjectBuilder_EventBlockIntegrityDefinition definitionBuilder = (MyObjectBuilder_EventBlockIntegrityDefinition)builder;
            UniqueSelectionId = definitionBuilder.UniqueSelectionId;
        }
    }
}
