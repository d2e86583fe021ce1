/*
 * Loads the default conveyor flag from its object builder. The item producer component uses this
 * flag as its starting value and compares against it when deciding whether to save its own
 * setting.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_ItemProducerComponentDefinition))]
    public class MyItemProducerComponentDefinition : MyComponentDefinitionBase
    {
        public bool UseConveyorSystem { get; private set; }

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var myBuilder = (MyObjectBuilder_ItemProducerComponentDefinition)builder;
            // The cast throws if the builder is not of this definition's builder type.
            UseConveyorSystem = myBuilder.UseConveyorSystem;
        }
    }
}
