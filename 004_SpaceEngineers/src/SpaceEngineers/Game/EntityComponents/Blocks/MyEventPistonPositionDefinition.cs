/*
 * Loads this component's definition: base fields first, then the selection id from its own
 * builder. The component copies the id into UniqueSelectionId during its Init.
 */
using Sandbox.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;
using VRageMath;
using Sandbox.Common.ObjectBuilders.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_EventPistonPositionDefinition))]
    public class MyEventPistonPositionDefinition : MyComponentDefinitionBase
    {
        internal long UniqueSelectionId;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectBuilder_EventPistonPositionDefinition)builder;
            UniqueSelectionId = ob.UniqueSelectionId;
        }
    }
}
