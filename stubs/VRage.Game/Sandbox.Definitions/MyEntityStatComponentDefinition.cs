// Engine stand-in: the definition of a stat component: the stats it holds and the stat logic scripts over them.
using System.Collections.Generic;
using System.Linq;
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_EntityStatComponentDefinition))]
    public partial class MyEntityStatComponentDefinition : MyComponentDefinitionBase
    {
        public List<MyDefinitionId> Stats = new List<MyDefinitionId>();

        public List<string> Scripts = new List<string>();

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectBuilder_EntityStatComponentDefinition)builder;
            Stats = ob.Stats.Select(id => new MyDefinitionId(id)).ToList();
            Scripts = ob.Scripts.ToList();
        }
    }
}
