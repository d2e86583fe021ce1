using Sandbox.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Game.ObjectBuilders.Definitions;

namespace Sandbox.Game.Definitions.Components
{
    /// <summary>
    /// Settings of the radiation immunity stat: how much it decays each run of the radiation stat logic.
    /// </summary>
    [MyDefinitionType(typeof(MyObjectBuilder_RadiationImmunityStatDefinition))]
    public class MyRadiationImmunityStatDefinition : MyEntityStatDefinition
    {
        public float Decay;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectBuilder_RadiationImmunityStatDefinition)builder;
            Decay = ob.Decay;
        }
    }
}
