// Engine stand-in: the definition of an entity stat: its range and starting value.
using VRage.Game;

namespace Sandbox.Definitions
{
    [VRage.Game.Definitions.MyDefinitionType(typeof(MyObjectBuilder_EntityStatDefinition))]
    public partial class MyEntityStatDefinition : MyDefinitionBase
    {
        public float MinValue;

        public float MaxValue;

        public float DefaultValue;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectBuilder_EntityStatDefinition)builder;
            MinValue = ob.MinValue;
            MaxValue = ob.MaxValue;
            DefaultValue = ob.DefaultValue;
        }
    }
}
