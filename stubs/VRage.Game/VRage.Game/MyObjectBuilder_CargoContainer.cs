// Engine stand-in: the builder of a cargo container block.
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_CargoContainer : MyObjectBuilder_TerminalBlock
    {
    }
}
