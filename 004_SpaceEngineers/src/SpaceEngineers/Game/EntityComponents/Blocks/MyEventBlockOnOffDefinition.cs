/*
 * Loads the definition for the on/off event component and copies UniqueSelectionId from its object
 * builder, where MyEventBlockOnOff.Init reads it.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>On off state event block component definition.</summary>
    [MyDefinitionType(typeof(MyObjectBuilder_EventBlockOnOffDefinition))]
    public class MyEventBlockOnOffDefinition : MyComponentDefinitionBase
    {
        public long UniqueSelectionId;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            // A hard cast, so a builder of the wrong type throws InvalidCastException.
            MyObjectBuilder_EventBlockOnOffDefinition definitionBuilder = (MyObjectBuilder_EventBlockOnOffDefinition)builder;
            UniqueSelectionId = definitionBuilder.UniqueSelectionId;
        }
    }
}
