// Engine stand-in: the definition of a piston: its travel and its speed.
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_PistonBaseDefinition))]
    public partial class MyPistonBaseDefinition : MyCubeBlockDefinition
    {
        public float Minimum;

        public float Maximum;

        public float MaxVelocity;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var piston = (MyObjectBuilder_PistonBaseDefinition)builder;
            Minimum = piston.Minimum;
            Maximum = piston.Maximum;
            MaxVelocity = piston.MaxVelocity;
        }
    }
}
