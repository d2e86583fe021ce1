/*
 * Builds the autopilot component definition from its object builder by running the base setup and
 * then copying the selection id into a public field.
 */
using System;
using VRage.Game;
using VRage.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_BasicMissionAutopilotDefinition), (Type)null)]
    public class MyBasicMissionAutopilotDefinition : MyComponentDefinitionBase
    {
        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            // The direct cast throws if a builder of another definition type is passed in.
            MyObjectBuilder_BasicMissionAutopilotDefinition myObjectBuilder_BasicMissionAutopilotDefinition = (MyObjectBuilder_BasicMissionAutopilotDefinition)builder;
            this.UniqueSelectionId = myObjectBuilder_BasicMissionAutopilotDefinition.UniqueSelectionId;
        }

        public long UniqueSelectionId;
    }
}
