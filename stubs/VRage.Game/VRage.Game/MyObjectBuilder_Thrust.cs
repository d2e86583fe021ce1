// Engine stand-in: the builder of a thruster: the thrust it gives, in percent of its maximum.
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_Thrust : MyObjectBuilder_FunctionalBlock
    {
        public float CurrentThrustPercentage;
    }
}
