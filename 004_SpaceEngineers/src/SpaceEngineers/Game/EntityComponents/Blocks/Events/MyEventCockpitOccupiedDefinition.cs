/*
 * Definition for the cockpit-occupied event component; Init casts the builder to its own object
 * builder type and copies UniqueSelectionId, which MyEventCockpitOccupied reads when it is
 * initialized with this definition.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
    [MyDefinitionType(typeof(MyObjectBuilder_EventCockpitOccupiedDefinition))]
    public class MyEventCockpitOccupiedDefinition : MyComponentDefinitionBase
    {
        public long UniqueSelectionId;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            var eventIntervalDefinition = (MyObjectBuilder_EventCockpitOccupiedDefinition)builder;

            UniqueSelectionId = eventIntervalDefinition.UniqueSelectionId;
        }
    }
}
