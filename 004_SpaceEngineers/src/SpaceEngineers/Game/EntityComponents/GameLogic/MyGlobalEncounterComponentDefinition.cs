/*
 * Definition type for the global encounter component. Its Init only runs the base initialization
 * and reads no settings of its own.
 */
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.GameLogic
{
    [MyDefinitionType(typeof(MyObjectBuilder_GlobalEncounterComponentDefinition))]
    public class MyGlobalEncounterComponentDefinition : MyComponentDefinitionBase
    {
        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            var myederBuilder = builder as MyObjectBuilder_GlobalEncounterComponentDefinition;
        }
    }
}
