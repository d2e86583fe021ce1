// Engine stand-in: the block's emissive colour preset.
using VRage.Utils;

namespace Sandbox.Definitions
{
    public partial class MyCubeBlockDefinition
    {
        public MyStringHash EmissiveColorPreset;
    }
}
