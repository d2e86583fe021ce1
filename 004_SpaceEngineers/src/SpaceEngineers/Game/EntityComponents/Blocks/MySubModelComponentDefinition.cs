/*
 * Definition data for the sub-model component: the dummy on the block model where the extra model
 * attaches, and how many equal steps of 360° its random Y rotation may use.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_SubModelComponentDefinition))]
    public class MySubModelComponentDefinition : MyComponentDefinitionBase
    {
        public string DummyName;
        public int RandomRotationDivisionsOf360;
        
        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var theBuilder = (MyObjectBuilder_SubModelComponentDefinition)builder;
            DummyName = theBuilder?.DummyName;
            // A null builder gives 1. Values are clamped to 1..360, so 0 becomes 1 and 720 becomes
            // 360, and a result of 1 turns the random rotation off.
            RandomRotationDivisionsOf360 = MathHelper.Clamp(theBuilder?.RandomRotationDivisionsOf360 ?? 1, 1, 360);
        }
    }
}
