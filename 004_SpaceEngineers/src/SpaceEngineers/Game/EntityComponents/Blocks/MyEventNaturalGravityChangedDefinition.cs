/*
 * Loads a component definition by reading the base fields, then casting the builder to its own
 * type and copying the selection id and gravity value. A builder of any other type makes the cast
 * throw.
 */
using Sandbox.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;
using VRageMath;
using Sandbox.Common.ObjectBuilders.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_EventNaturalGravityChangedDefinition))]
    public class MyEventNaturalGravityChangedDefinition : MyComponentDefinitionBase
    {
        public long UniqueSelectionId;
        public float Gravity;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectBuilder_EventNaturalGravityChangedDefinition)builder;
            UniqueSelectionId = ob.UniqueSelectionId;
            Gravity = ob.Gravity;
        }
    }
}
