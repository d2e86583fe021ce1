/*
 * Definition for the angle-changed event. Its one value of its own, UniqueSelectionId, is read
 * from the builder and copied into MyEventAngleChanged.UniqueSelectionId when that component is
 * initialized.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
    [MyDefinitionType(typeof(MyObjectBuilder_EventAngleChangedDefinition))]
    public class MyEventAngleChangedDefinition : MyComponentDefinitionBase
    {
        public long UniqueSelectionId;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            // Direct cast: a builder of any other type throws InvalidCastException.
            MyObjectBuilder_EventAngleChangedDefinition myObjectBuilder_EventAngleChangedDefinition = (MyObjectBuilder_EventAngleChangedDefinition)(builder);
            UniqueSelectionId = myObjectBuilder_EventAngleChangedDefinition.UniqueSelectionId;
        }
    }
}
