/*
 * Builds this component's definition: base fields first, then the selection id from its own
 * builder, which the component later copies into its UniqueSelectionId.
 */
using Sandbox.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;
using VRageMath;
using Sandbox.Common.ObjectBuilders.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_EventPowerOutputDefinition))]
    public class MyEventPowerOutputDefinition : MyComponentDefinitionBase
    {
        public long UniqueSelectionId;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectBuilder_EventPowerOutputDefinition)builder;
            UniqueSelectionId = ob.UniqueSelectionId;
        }
    }
}
