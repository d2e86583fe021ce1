// Engine stand-in: the definition of a cube block.
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyCubeBlockDefinition : MyDefinitionBase
    {
        public MyCubeSize CubeSize;
    }
}
