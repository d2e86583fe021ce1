// Engine stand-in: the builder of a gas tank block: how full it is (0 empty, 1 full).
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_GasTank : MyObjectBuilder_FunctionalBlock
    {
        public double FilledRatio;
    }
}
