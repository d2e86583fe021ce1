// Engine stand-in: the builder of a cockpit or seat.
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_Cockpit : MyObjectBuilder_TerminalBlock
    {
    }
}
