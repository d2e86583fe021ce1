// Engine stand-in: the definition of a survival buff: its value at each level.
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_SurvivalBuffBaseDefinition))]
    public partial class MySurvivalBuffBaseDefinition : MyComponentDefinitionBase
    {
        public float[] StatValuePerLevel;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            StatValuePerLevel = ((MyObjectBuilder_SurvivalBuffBaseDefinition)builder).StatValuePerLevel;
        }
    }
}
