/*
 * Definition for the thrust-percentage event component that copies UniqueSelectionId from its
 * object builder at load. The component then adopts that value as its own selection id.
 */
using VRage.Collections;
using VRage.ObjectBuilders;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Game.ObjectBuilders.Definitions;
using Sandbox.Common.ObjectBuilders.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
    [MyDefinitionType(typeof(MyObjectBuilder_EventThrustPercentageDefinition))]
    public class MyEventThrustPercentageDefinition : MyComponentDefinitionBase
    {
        public long UniqueSelectionId;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            // A direct cast, so a builder of another type throws here instead of yielding null.
            MyObjectBuilder_EventThrustPercentageDefinition eBuilder = (MyObjectBuilder_EventThrustPercentageDefinition)builder;
            UniqueSelectionId = eBuilder.UniqueSelectionId;
        }
    }
}
