/*
 * Definition for the cargo-filled event component; Init casts the builder to its matching object
 * builder type and copies UniqueSelectionId, which the component reads in its own Init.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
    [MyDefinitionType(typeof(MyObjectBuilder_EventCargoFilledEntityComponentDefinition))]
    public class MyEventCargoFilledEntityComponentDefinition : MyComponentDefinitionBase
    {
        public long UniqueSelectionId;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            var eventIntervalDefinition = (MyObjectBuilder_EventCargoFilledEntityComponentDefinition)builder;

            this.UniqueSelectionId = eventIntervalDefinition.UniqueSelectionId;
        }
    }
}
