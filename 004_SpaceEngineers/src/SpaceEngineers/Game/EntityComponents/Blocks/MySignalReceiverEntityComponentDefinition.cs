/*
 * Component definition for the signal receiver; Init only runs the base setup and reads nothing
 * from the builder.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_SignalReceiverEntityComponentDefinition))]
    public class MySignalReceiverEntityComponentDefinition : MyComponentDefinitionBase
    {
        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            var myBuilder = builder as MyObjectBuilder_SignalReceiverEntityComponentDefinition;
        }
    }
}
