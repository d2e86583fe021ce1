// Engine stand-in: the ids of the game's controls.
using VRage.Utils;

namespace Sandbox.Game
{
    public static partial class MyControlsSpace
    {
        public static readonly MyStringId ACTIVE_CONTRACT_SCREEN = MyStringId.GetOrCompute("ACTIVE_CONTRACT_SCREEN");

        // The ids of the use, primary tool, terminal and inventory controls.
        public static readonly MyStringId USE = MyStringId.GetOrCompute("USE");
        public static readonly MyStringId PRIMARY_TOOL_ACTION = MyStringId.GetOrCompute("PRIMARY_TOOL_ACTION");
        public static readonly MyStringId TERMINAL = MyStringId.GetOrCompute("TERMINAL");
        public static readonly MyStringId INVENTORY = MyStringId.GetOrCompute("INVENTORY");
    }
}
